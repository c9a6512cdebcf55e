/*
 * Turns a bound move into the text shown for its equipment. Loaded or empty moves show their
 * container number, and bobtail or chassis moves show their chassis number. When that number is
 * blank, a localized load-type label is shown instead. Anything that is not a move, or a move
 * whose load type is null or unrecognized, yields an empty string.
 */
using System;
using System.Globalization;
using Xamarin.Forms;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Resources.Strings;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Helpers.Converter
{
    public class ContainerChassisData : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The as cast turns any non-move binding value into null, so the early return below
            // covers both null and wrong-type input.
            BEMoveDetail move = value as BEMoveDetail;
            string containerChassisData = string.Empty;

            if (move == null)
                return containerChassisData;

            switch (move.LoadType)
            {
                case "LD":
                case "L":
                case "MT":
                case "E":
                    // The container number wins over the label. For example, a loaded move with a
                    // container number shows that number, and with the number empty it shows the
                    // load label.
                    if (!string.IsNullOrEmpty(move.GetContainerNumber()))
                        containerChassisData = move.GetContainerNumber();
                    else
                    {
                        if ((move.LoadType.Equals("L")) || (move.LoadType.Equals("LD")))
                        {
                            containerChassisData = AppResources.lbl_load;
                        }                            
                        if ((move.LoadType.Equals("E")) || (move.LoadType.Equals("MT")))
                        {
                            containerChassisData = AppResources.lbl_empty;
                        }
                    }
                    break;

                case "BT":
                case "B":
                case "CHOW":
                case "C":
                    // Chassis-based moves use the same fallback. For example, a CHOW move with no
                    // chassis number shows the chassis label.
                    if (!string.IsNullOrEmpty(move.GetChassisNumber()))
                        containerChassisData = move.GetChassisNumber();
                    else
                    {
                        if ((move.LoadType.Equals("B")) || (move.LoadType.Equals("BT")))
                        {
                            containerChassisData = AppResources.lbl_bobtail;
                        }
                        if ((move.LoadType.Equals("C")) || (move.LoadType.Equals("CHOW")))
                        {
                            containerChassisData = AppResources.lbl_chassis;
                        } 
                    }
                    break;
            }

            return containerChassisData;
        }

        /// <summary>
        /// The converter works one way only, so a two-way binding that writes back throws.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
