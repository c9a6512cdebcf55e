/*
 * A BoxView that adds one bindable double, CornerRadius, which defaults to 0.0 and binds one way.
 */
using Xamarin.Forms;

namespace BRIRALIX.Drayage.TallaVio.Mobile.CustomControls
{
    public class RoundedBox : BoxView
    {
        public static readonly BindableProperty CornerRadiusProperty =
            BindableProperty.Create("CornerRadius",
                typeof(double),
                typeof(RoundedBox),
                0.0,
                BindingMode.OneWay);

        public double CornerRadius
        {
            // The 0.0 default keeps this cast valid when the value is unset.
            get => (double) GetValue(CornerRadiusProperty);
            set => SetValue(CornerRadiusProperty, value);
        }
    }
}
