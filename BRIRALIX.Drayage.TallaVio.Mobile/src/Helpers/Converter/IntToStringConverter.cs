/*
 * Shows a bound integer as text, replacing zero with a localized label and null with an empty
 * string.
 */
using System;
using System.Globalization;
using Xamarin.Forms;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Resources.Strings;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Helpers.Converter
{
    public class IntToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {

            var height = string.Empty;
            if (value == null)
                return height;

            // The unboxing cast needs a boxed int. For example, 0 gives the zero label and 9 gives
            // "9", while a long or string value throws.
            if ((int)value == 0)
            {
                height = AppResources.act_route_move_label_height_0;
            }
            else
            {
                height = value.ToString();
            }
            

            return height;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
