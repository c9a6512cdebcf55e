/*
 * Chooses a style for a move's row from its pause and progress flags. The Paused style is checked
 * first, then Ongoing, and otherwise the result is null.
 */
using System;
using System.Globalization;
using Xamarin.Forms;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Helpers.Converter
{
    public class MoveToStyleConverter : IValueConverter
    {
        public Style Paused { get; set; }
        public Style Ongoing { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            BEMoveDetail move = value as BEMoveDetail;

            if (move == null)
                return null;

            if (move.IsPaused)
            {
                return Paused;
            }

			// A move flagged as ongoing whose OA event status is Paused gets no style, the same as
			// an idle move.
			if (move.OnGoing && move.StatusEventOA != (int)EventsOA.Paused)
            {
                return Ongoing;
            }
            return null;
        }
        /// <summary>
        /// Passes the value back unchanged instead of rebuilding a move.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }
    }
}
