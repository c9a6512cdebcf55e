using System;
using System.Globalization;
using Xamarin.Forms;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Helpers.Converter
{
    /// <summary>
    /// Background of the route banner: TrueColor while on route, FalseColor off route (or for a
    /// value that is not a bool).
    /// </summary>
    public class BooleanToColorConverter : IValueConverter
    {
        public Color TrueColor { get; set; } = Color.LightGreen;

        public Color FalseColor { get; set; } = Color.LightCoral;

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is bool flag && flag ? TrueColor : FalseColor;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
