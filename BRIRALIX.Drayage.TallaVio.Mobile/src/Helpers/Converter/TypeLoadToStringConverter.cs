/*
 * Turns a bound move's load-type code into a localized description for loaded, empty, bobtail and
 * chassis moves. It returns an empty string for null input, unknown codes or any failure.
 */
using System;
using System.Globalization;
using Xamarin.Forms;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Resources.Strings;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Infrastructure;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Helpers.Converter
{
    public class TypeLoadToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string typeLoad = string.Empty;
            try
            {
				// The direct cast throws for a value that is not a move. The catch below logs the
				// exception and the empty string is returned.
				BEMoveDetail move = (BEMoveDetail)value;

				if (move == null) return typeLoad;



				switch (move.LoadType)
				{
				    case "LD":
				    case "L":
                        typeLoad = AppResources.lbl_load;
				        break;

				    case "MT":
				    case "E":
                        // Empty moves append the pool event after a space. A null pool event
                        // leaves the label with a trailing space.
                        typeLoad = AppResources.lbl_empty + " " + move.Pool_event;
				        break;

				    case "BT":
				    case "B":
                        typeLoad = AppResources.lbl_bobtail;
				        break;

				    case "CHOW":
				    case "C":
                        typeLoad = AppResources.lbl_chassis;
				        break;
				}
            }
            catch (Exception ex)
            {
                Logger.Current.LogInfo("Exception captured inTypeLoadToStringConverter " + ex.Message);
            }

			return typeLoad;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
