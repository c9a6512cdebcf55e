/*
 * Picks one of three styles, each assigned through a public property, from a header string. Text
 * equal to the localized paused or ongoing word, with case ignored by upper-casing both sides,
 * gets the Paused or Ongoing style, and everything else, including null or empty, gets Remaining.
 */
using System;
using Xamarin.Forms;
using BRIRALIX.Drayage.TallaVio.Mobile.Resources.Strings;
using System.Globalization;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Helpers.Converter
{
    public class HeaderToStyleConverter : IValueConverter
    {
            public Style Paused { get; set; }

            public Style Ongoing { get; set; }

            public Style Remaining { get; set; }

            public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            {
                // A non-string value becomes null through the as cast and so takes the Remaining
                // style.
                var str = value as string;

                if(string.IsNullOrEmpty(str))
                {
                    return Remaining;
                }

                if(str.ToUpper().Equals(AppResources.paused.ToUpper()))
                {
                    return Paused;
                }

                if(str.ToUpper().Equals(AppResources.ongoing.ToUpper()))
                {
                    return Ongoing;
                }

                return Remaining;
            }

            public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            {
                return value; 
            }
    }
}
