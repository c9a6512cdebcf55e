/*
 * Bindable properties on a WebView subclass turn a bound string into the page source and pass
 * navigation events on to bound commands, so a view model can drive and observe browsing without
 * code-behind.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace BRIRALIX.Drayage.TallaVio.Mobile.CustomControls
{
    /// <summary>
    /// A WebView bound by address: Url sets the page shown, and the navigation events run the two
    /// commands with their event arguments. AllowZoom is read by the platform renderer.
    /// </summary>
    public class CustomWebView : WebView
    {
        /// <summary>
        /// Only this callback touches Source: null or empty text sets Source to null, and any other
        /// text is wrapped in a new UrlWebViewSource, e.g. "x" gives a source whose Url is "x".
        /// </summary>
        public static readonly BindableProperty UrlProperty =
            BindableProperty.Create(nameof(Url), typeof(string), typeof(CustomWebView), null,
                propertyChanged: (bindable, oldValue, newValue) => ((WebView)bindable).Source =
                    string.IsNullOrEmpty((string)newValue) ? null : new UrlWebViewSource { Url = (string)newValue });

        public static readonly BindableProperty AllowZoomProperty =
            BindableProperty.Create(nameof(AllowZoom), typeof(bool), typeof(CustomWebView), false);

        /// <summary>
        /// Both command properties default to null, which leaves the matching navigation event
        /// doing nothing.
        /// </summary>
        public static readonly BindableProperty NavigatedCommandProperty =
            BindableProperty.Create(nameof(NavigatedCommand), typeof(ICommand), typeof(CustomWebView), null);

        public static readonly BindableProperty NavigatingCommandProperty =
            BindableProperty.Create(nameof(NavigatingCommand), typeof(ICommand), typeof(CustomWebView), null);

        public CustomWebView()
        {
            // The handlers are attached once per instance in the constructor, and each passes the
            // event's own arguments object on as the command parameter.
            Navigated += (sender, e) => Run(NavigatedCommand, e);
            Navigating += (sender, e) => Run(NavigatingCommand, e);
        }

        public string Url
        {
            get => (string)GetValue(UrlProperty);
            set => SetValue(UrlProperty, value);
        }

        public bool AllowZoom
        {
            get => (bool)GetValue(AllowZoomProperty);
            set => SetValue(AllowZoomProperty, value);
        }

        public ICommand NavigatedCommand
        {
            get => (ICommand)GetValue(NavigatedCommandProperty);
            set => SetValue(NavigatedCommandProperty, value);
        }

        public ICommand NavigatingCommand
        {
            get => (ICommand)GetValue(NavigatingCommandProperty);
            set => SetValue(NavigatingCommandProperty, value);
        }

        /// <summary>
        /// Both events share this method: a null command, or CanExecute returning false, ends it
        /// quietly, and the same args object goes to CanExecute and Execute.
        /// </summary>
        private static void Run(ICommand command, EventArgs e)
        {
            if (command != null && command.CanExecute(e))
            {
                command.Execute(e);
            }
        }
    }
}
