/*
 * Shows how many characters remain out of a limit of 100 for a bound integer count and appends "
 * Characters"; a null value gives an empty string.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Helpers.Converter
{
    public class TextLengthValidationValueConverter : IValueConverter
    {
        private int _wordCount = 100;

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string result = string.Empty;

            if (value == null)
            {
                return result;
            }

            // Example: 30 gives "70 Characters", 0 takes this branch and gives "100 Characters",
            // and 120 gives "-20 Characters"; this cast needs a boxed int.
            if ((int)value == 0)
            {
                result = _wordCount.ToString();
            }
            else
            {
                result = (_wordCount - System.Convert.ToInt32(value)).ToString();
            }

            return result + " Characters";
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
