// Stand-in for Acr.UserDialogs' UserDialogs.Instance. On a device it shows native dialogs; here an
// alert or action sheet is sent as the Xamarin.Forms message a page sends for DisplayAlert or
// DisplayActionSheet (Page.AlertSignalName, Page.ActionSheetSignalName), from the page on top of
// the current main page, so whatever answers those messages answers these too. With no main page
// it is written to the console and gets the default answer (OK, or the cancel button). A toast,
// which Forms has no message for, is written to the console.
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Acr.UserDialogs
{
    public class UserDialogs
    {
        public static UserDialogs Instance { get; } = new UserDialogs();

        public async Task AlertAsync(string message, string title = null, string okText = null, CancellationToken? cancelToken = null)
        {
            var page = TopPage();
            if (page == null)
            {
                Console.WriteLine($"[UserDialogs] Alert: {title}: {message} [{okText}]");
                return;
            }

            var args = new AlertArguments(title, message, null, okText ?? "OK");
            MessagingCenter.Send(page, Page.AlertSignalName, args);
            await WhenDoneOrCancelled(args.Result.Task, cancelToken);
        }

        /// <summary>The chosen button's text; the cancel text when the sheet is cancelled.</summary>
        public async Task<string> ActionSheetAsync(string title, string cancel, string destructive, CancellationToken? cancelToken = null, params string[] buttons)
        {
            var page = TopPage();
            if (page == null)
            {
                Console.WriteLine($"[UserDialogs] ActionSheet: {title}: {string.Join(" | ", buttons ?? new string[0])} [{cancel}]");
                return cancel;
            }

            var args = new ActionSheetArguments(title, cancel, destructive, buttons ?? new string[0]);
            MessagingCenter.Send(page, Page.ActionSheetSignalName, args);
            var done = await WhenDoneOrCancelled(args.Result.Task, cancelToken);
            return done ? args.Result.Task.Result ?? cancel : cancel;
        }

        public IDisposable Toast(ToastConfig config)
        {
            Console.WriteLine($"[UserDialogs] Toast: {config.Message} ({config.Duration.TotalSeconds:0.#} s)");
            return new Shown();
        }

        /// <summary>The page a dialog would show over: the top modal page, else the top pushed page.</summary>
        private static Page TopPage()
        {
            var main = Application.Current?.MainPage;
            if (main == null)
                return null;
            return main.Navigation.ModalStack.LastOrDefault()
                ?? main.Navigation.NavigationStack.LastOrDefault()
                ?? main;
        }

        /// <summary>True when the dialog was answered, false when the token closed it first.</summary>
        private static async Task<bool> WhenDoneOrCancelled(Task answered, CancellationToken? cancelToken)
        {
            if (cancelToken == null || !cancelToken.Value.CanBeCanceled)
            {
                await answered;
                return true;
            }

            var cancelled = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            using (cancelToken.Value.Register(() => cancelled.TrySetResult(true)))
            {
                return await Task.WhenAny(answered, cancelled.Task) == answered;
            }
        }

        /// <summary>What Toast hands back to hide the toast early; a console line has nothing to hide.</summary>
        private sealed class Shown : IDisposable
        {
            public void Dispose()
            {
            }
        }
    }
}
