using System;
using System.Globalization;
using Xamarin.Forms;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Helpers.Converter
{
    /// <summary>
    /// The check box image of a selectable row: "check_icon" when selected, else "uncheck_icon"
    /// (the same images the login page's remember-me box uses).
    /// </summary>
    public class BoolToCheckBoxImg : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return ImageSource.FromFile(value is bool flag && flag ? "check_icon" : "uncheck_icon");
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
