using System;
using System.Globalization;
using Xamarin.Forms;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Helpers.Converter
{
    /// <summary>
    /// True when the value is a text that is neither null nor empty.
    /// </summary>
    public class ExistsStringToBool : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return !string.IsNullOrEmpty(value as string);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
