/*
 * Shows a CustomRadioButton as a native Android RadioButton. Checked is kept in sync both ways,
 * and Text flows from the element to the control. The native control is created once and reused
 * when the renderer gets a new element, and the property handler moves from the old element to the
 * new one.
 */
using Xamarin.Forms.Platform.Android;
using BRIRALIX.Drayage.TallaVio.Mobile.CustomControls;
using Android.Widget;
using System.ComponentModel;
namespace BRIRALIX.Drayage.TallaVio.Mobile.Droid.Renderer
{
    internal class RadioButtonRenderer : ViewRenderer<CustomRadioButton, RadioButton>
    {
        protected override void OnElementChanged(ElementChangedEventArgs<CustomRadioButton> e)
        {
            base.OnElementChanged(e);
            //Unsubscribing
            if (e.OldElement != null)
            {
                e.OldElement.PropertyChanged -= ElementOnPropertyChanged;
            }
            // Created only once, with its CheckedChange handler attached here, so later element
            // changes do not attach it twice.
            if (Control == null)
            {
                var radButton = new RadioButton(Context);
                radButton.CheckedChange += radButton_CheckedChange;
                SetNativeControl(radButton);
            }
            if (e.NewElement == null)
                return;
            Control.Text = e.NewElement.Text;
            Control.Checked = e.NewElement.Checked;
            Element.PropertyChanged += ElementOnPropertyChanged;
        }

        void radButton_CheckedChange(object sender, Android.Widget.CompoundButton.CheckedChangeEventArgs e)
        {
            // A tap on the native control writes the new state back to the element.
            Element.Checked = e.IsChecked;
        }
        void ElementOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "Checked":
                    // Android raises CheckedChange only when the state actually changes, so
                    // copying the same value back does not loop.
                    Control.Checked = Element.Checked;
                    break;
                case "Text":
                    Control.Text = Element.Text;
                    break;
            }
        }
    }
}
