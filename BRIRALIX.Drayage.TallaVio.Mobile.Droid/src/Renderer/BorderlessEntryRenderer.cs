/*
 * Renders Xamarin.Forms entries with a transparent background, which hides Android's default
 * underline, and centres their text vertically.
 */
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Views;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Droid.Renderer
{
    public class BorderlessEntryRenderer : EntryRenderer
    {
        protected override void OnElementChanged(ElementChangedEventArgs<Entry> e)
        {
            base.OnElementChanged(e);
            Control.SetBackgroundColor(Android.Graphics.Color.Transparent);
            // Zero padding lets the text use the control's full width and height.
            Control.SetPadding(0, 0, 0, 0);
            Control.Gravity = GravityFlags.CenterVertical;
        }
    }
}
