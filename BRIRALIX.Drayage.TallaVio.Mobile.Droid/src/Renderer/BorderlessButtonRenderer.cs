/*
 * Renders Xamarin.Forms buttons with no native background, so no default Android button shape
 * shows. Their text is left as typed instead of being uppercased by the theme.
 */
using Android.Content;
using Android.Content.Res;
using Android.Runtime;
using Android.Support.V7.Widget;
using Xamarin.Forms.Platform.Android;
using BRIRALIX.ShuttleTracking.Mobile.CustomControls;
using BRIRALIX.Drayage.TallaVio.Mobile.Droid.Extensions;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Droid.Renderer
{
    public class BorderlessButtonRenderer : ButtonRenderer
    {
        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.Button> e)
        {
            base.OnElementChanged(e);
            Control.SetBackground(null);
            Control.SetAllCaps(false);
        }
    }
}
