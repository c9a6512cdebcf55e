/*
 * Shows CustomWebView elements in an Android WebView with JavaScript, DOM storage, wide viewport
 * and plugins turned on, zoom controls set from AllowZoom, and universal access from file URLs
 * turned off. The element's Url is loaded on attach and again whenever it changes, and the page is
 * reloaded whenever the element becomes visible.
 */
using System.ComponentModel;
using Android.Content;
using Android.Webkit;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using BRIRALIX.Drayage.TallaVio.Mobile.CustomControls;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Droid.Renderer
{
    public class CustomWebViewRenderer : WebViewRenderer
    {       

        public CustomWebViewRenderer(Context context) : base(context)
        {

        }

        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.WebView> e)
        {
            base.OnElementChanged(e);
            // Settings apply only when both the native view and an element exist; the element has
            // to be a CustomWebView.
            if (Control != null && Element != null)
            {
                var customWebView = Element as CustomWebView;
                Control.Settings.BuiltInZoomControls = customWebView.AllowZoom;
                Control.Settings.AllowUniversalAccessFromFileURLs = false;
                Control.Settings.JavaScriptEnabled = true;
                Control.Settings.UseWideViewPort = true;
                Control.Settings.SetPluginState(WebSettings.PluginState.On);
                Control.Settings.DomStorageEnabled = true;
                Control.LoadUrl(customWebView.Url);
            }


        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            var customWebView = Element as CustomWebView;
            if (e.PropertyName.Equals("Url"))
                Control.LoadUrl(customWebView.Url);
            if (e.PropertyName.Equals("IsVisible"))
            {
                // Only a change to visible triggers Reload; hiding leaves the page as it is.
                if (customWebView.IsVisible)
                    customWebView.Reload();
            }
        }

    }
}
