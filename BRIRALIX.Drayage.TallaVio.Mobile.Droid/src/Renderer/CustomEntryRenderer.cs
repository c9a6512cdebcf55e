/*
 * Gives CustomEntry controls an underline background drawable, the dark variant when IsDark is
 * set, and aligns their text to the bottom.
 */
using Xamarin.Forms.Platform.Android;
using BRIRALIX.Drayage.TallaVio.Mobile.CustomControls;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Views;
using Xamarin.Forms;
namespace BRIRALIX.Drayage.TallaVio.Mobile.Droid.Renderer
{
    public class CustomEntryRenderer : EntryRenderer
    {
        protected override void OnElementChanged(ElementChangedEventArgs<Entry> e)
        {
            base.OnElementChanged(e);

            var control = Control;
            // Styling happens only on first attach; a renderer being moved to a new element, or
            // being detached, returns early.
            if (e.OldElement != null || Element == null)
                return;

            if (e.NewElement != null)
            {
                // The as cast gives null for a plain Entry, so this renderer expects CustomEntry
                // elements.
                if ((e.NewElement as CustomEntry).IsDark)
                    Control.SetBackgroundResource(Resource.Drawable.EntryRendererLineDark);
                else
                    Control.SetBackgroundResource(Resource.Drawable.EntryRendererLine);

                Control.Gravity = GravityFlags.Bottom;
            }



        }
    }
}
