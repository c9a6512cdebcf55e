// Stand-in for Rg.Plugins.Popup's PopupNavigation (static v1 API): the stack of open popups over the application.
using System.Collections.Generic;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;

namespace Rg.Plugins.Popup.Services
{
    public static class PopupNavigation
    {
        private static readonly List<PopupPage> _popupStack = new List<PopupPage>();

        /// <summary>
        /// The open popups, the topmost last.
        /// </summary>
        public static IReadOnlyList<PopupPage> PopupStack => _popupStack;

        /// <summary>
        /// Shows the page over everything else: it joins the application as its parent and appears.
        /// </summary>
        public static Task PushAsync(PopupPage page, bool animate = true)
        {
            return Locked(() =>
            {
                _popupStack.Add(page);
                page.Parent = Application.Current;
                page.SendAppearing();
            });
        }

        /// <summary>
        /// Closes the topmost popup; with none open it does nothing.
        /// </summary>
        public static Task PopAsync(bool animate = true)
        {
            return Locked(() =>
            {
                if (_popupStack.Count == 0)
                    return;
                var page = _popupStack[_popupStack.Count - 1];
                _popupStack.RemoveAt(_popupStack.Count - 1);
                page.SendDisappearing();
                page.Parent = null;
            });
        }

        private static Task Locked(System.Action action)
        {
            lock (_popupStack)
                action();
            return Task.CompletedTask;
        }
    }
}
