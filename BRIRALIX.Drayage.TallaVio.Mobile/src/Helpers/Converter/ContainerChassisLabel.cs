/*
 * Picks the caption shown beside an equipment number from a move's load-type code. LD, L, MT and E
 * get the container caption, and BT, B, CHOW and C get the chassis caption. Any other code,
 * including null, gets the generic equipment caption.
 */
using System;
using System.Globalization;
using Xamarin.Forms;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Resources.Strings;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Helpers.Converter
{
    public class ContainerChassisLabel : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {

            string containerChassisLabel = AppResources.lblEquipment;
            // The direct cast throws for a value that is not a string. A null value passes the
            // cast and falls through to the generic caption.
            switch ((string)value)
            {
                case "LD":
                case "L":
                case "MT":
                case "E":
                    containerChassisLabel = AppResources.lblContainer;
                    break;

                case "BT":
                case "B":
                case "CHOW":
                case "C":
                    containerChassisLabel = AppResources.lblChassis;
                    break;
            }

            return containerChassisLabel;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
