// Stand-in for Rg.Plugins.Popup's PopupPage: a ContentPage shown over the current page.
using Rg.Plugins.Popup.Animations;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;

namespace Rg.Plugins.Popup.Pages
{
    public class PopupPage : ContentPage
    {
        public static readonly BindableProperty CloseWhenBackgroundIsClickedProperty =
            BindableProperty.Create(nameof(CloseWhenBackgroundIsClicked), typeof(bool), typeof(PopupPage), true);

        public static readonly BindableProperty HasSystemPaddingProperty =
            BindableProperty.Create(nameof(HasSystemPadding), typeof(bool), typeof(PopupPage), true);

        public bool CloseWhenBackgroundIsClicked
        {
            get { return (bool)GetValue(CloseWhenBackgroundIsClickedProperty); }
            set { SetValue(CloseWhenBackgroundIsClickedProperty, value); }
        }

        public bool HasSystemPadding
        {
            get { return (bool)GetValue(HasSystemPaddingProperty); }
            set { SetValue(HasSystemPaddingProperty, value); }
        }

        /// <summary>
        /// This is a plain property that stays null until it is set, unlike Rg.Plugins.Popup's
        /// PopupPage, which starts with a ScaleAnimation.
        /// </summary>
        public ScaleAnimation Animation { get; set; }

        /// <summary>
        /// What the platform does on a tap outside the popup: closes it when OnBackgroundClicked says so.
        /// </summary>
        public async void SendBackgroundClick()
        {
            if (OnBackgroundClicked() && PopupNavigation.PopupStack.Count > 0 && PopupNavigation.PopupStack[PopupNavigation.PopupStack.Count - 1] == this)
                await PopupNavigation.PopAsync();
        }

        protected virtual bool OnBackgroundClicked()
        {
            return CloseWhenBackgroundIsClicked;
        }
    }
}
