/*
 * Applies ExtendedButton's content alignment and the button font to the native Android button.
 * Both are set when an element is attached and again whenever the matching bindable property
 * changes. The Forms font is turned into an Android typeface by ToExtendedTypeface.
 */
using System.ComponentModel;
using Android.Graphics;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using BRIRALIX.ShuttleTracking.Mobile.CustomControls;
using BRIRALIX.Drayage.TallaVio.Mobile.Droid.Extensions;
namespace BRIRALIX.Drayage.TallaVio.Mobile.Droid.Renderer
{


    public class ExtendedButtonRenderer : ButtonRenderer
    {
        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.Button> e)
        {
            base.OnElementChanged(e);

            UpdateAlignment();
            UpdateFont();
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Alignment and font changes are applied before the base class sees the change; other
            // properties go only to the base.
            if (e.PropertyName == ExtendedButton.VerticalContentAlignmentProperty.PropertyName ||
                e.PropertyName == ExtendedButton.HorizontalContentAlignmentProperty.PropertyName)
            {
                UpdateAlignment();
            }
            else if (e.PropertyName == Xamarin.Forms.Button.FontProperty.PropertyName)
            {
                UpdateFont();
            }

            base.OnElementPropertyChanged(sender, e);
        }

        void UpdateFont()
        {
            if (Element == null || Control == null)
            {
                return;
            }
            Control.Typeface = Element.Font.ToExtendedTypeface(Context);
        }


        void UpdateAlignment()
        {
            // Plain buttons fail the as cast and keep their native gravity.
            var buttonElement = Element as ExtendedButton;

            if (buttonElement == null || Control == null)
            {
                return;
            }
            // The gravity flags combine with bitwise OR, one vertical value and one horizontal
            // value.
            Control.Gravity = buttonElement.VerticalContentAlignment.ToDroidVerticalGravity() | buttonElement.HorizontalContentAlignment.ToDroidHorizontalGravity();
        }
    }
}
