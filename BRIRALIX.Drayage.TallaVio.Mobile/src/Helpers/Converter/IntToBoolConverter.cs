using System;
using System.Globalization;
using Xamarin.Forms;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Helpers.Converter
{
    /// <summary>
    /// Turns the 0/1 flags of the view models into a bool: any value other than 0 gives true, and
    /// null gives false.
    /// </summary>
    public class IntToBoolConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value != null && System.Convert.ToInt32(value) != 0;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is bool flag && flag ? 1 : 0;
        }
    }
}
