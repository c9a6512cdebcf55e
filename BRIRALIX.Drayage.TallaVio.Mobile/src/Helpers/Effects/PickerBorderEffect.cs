/*
 * A routing effect that the platform resolves by the id Tallavio.PickerBorderEffect.
 */
using Xamarin.Forms;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Helpers.Effects
{
    public class PickerBorderEffect : RoutingEffect
    {
        public PickerBorderEffect() : base("Tallavio.PickerBorderEffect")
        {
        }
    }
}
