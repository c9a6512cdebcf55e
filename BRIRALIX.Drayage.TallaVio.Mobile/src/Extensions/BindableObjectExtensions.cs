/*
 * Adds a typed GetValue that casts the stored property value to T; a value of the wrong type
 * throws InvalidCastException.
 */
using Xamarin.Forms;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Extensions
{
    public static class BindableObjectExtensions
    {
        public static T GetValue<T>(this BindableObject bindableObject, BindableProperty property)
        {
            return (T)bindableObject.GetValue(property);
        }
    }
}
