/*
 * Styles each cell of a move's step progress bar, with the converter parameter giving the cell's
 * column index. Convert parses that column and asks CurrentState for a state code. It then maps
 * CH, ON and UN to the Checked, Ongoing and UnChecked styles set from markup. A missing move shows
 * every cell as unchecked.
 */
using System;
using System.Globalization;
using Xamarin.Forms;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Helpers.Converter
{
    public class MoveToStyleProgressBarConverter : IValueConverter
    {
        public const string sChecked = "CH";
        public const string sOngoing = "ON";
        public const string sUnChecked = "UN";

        public Style Checked { get; set; }
        public Style Ongoing { get; set; }
        public Style UnChecked { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            BEMoveDetail move = value as BEMoveDetail;

            if (move == null) return UnChecked;

            // A null parameter throws here, and a non-numeric one makes Int32.Parse throw, so
            // every binding must pass a column number.
            string col = parameter.ToString();

            string CurrentState = this.CurrentState(move, Int32.Parse(col));
            if (CurrentState.Equals(sChecked)) return Checked;
            if (CurrentState.Equals(sOngoing)) return Ongoing;
            CurrentState.Equals(sUnChecked);
            return UnChecked;

        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }

        /// <summary>
        /// Column 0 is always checked. Columns 1 to 5 are ongoing when the move's current state
        /// equals that column's code, from 1000 for column 1 up to 1004 for column 5. Otherwise,
        /// columns 1 to 4 count as checked once their time is no longer requested, and column 5 is
        /// never checked. For example, column 2 with state 1003 and OriginDepartTimeRequested false
        /// is checked. Any other column gives an empty string, which Convert shows as unchecked.
        /// </summary>
        public string CurrentState(BEMoveDetail move, int colum)
        {
            switch (colum)
            {
                case 0:
                    return sChecked;
                case 1:
                    if (move.CurrentState() == 1000)
                        return sOngoing;
                    if (!move.OriginArrivalTimeRequested)
                        return sChecked;
                    return sUnChecked;

                case 2:
                    if (move.CurrentState() == 1001)
                        return sOngoing;
                    if (!move.OriginDepartTimeRequested)
                        return sChecked;
                    return sUnChecked;

                case 3:
                    if (move.CurrentState() == 1002)
                        return sOngoing;
                    if (!move.DestinationArrivalTimeRequested)
                        return sChecked;
                    return sUnChecked;

                case 4:
                    if (move.CurrentState() == 1003)
                        return sOngoing;
                    if (!move.DestinationEndTimeRequested)
                        return sChecked;
                    return sUnChecked;
                case 5:
                    if (move.CurrentState() == 1004)
                        return sOngoing;
                    return sUnChecked;
            }
            return string.Empty;
        }
    }
}
