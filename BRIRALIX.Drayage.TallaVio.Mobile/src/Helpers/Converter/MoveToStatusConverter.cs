using System;
using System.Globalization;
using Xamarin.Forms;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Resources.Strings;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Helpers.Converter
{
    /// <summary>
    /// The status caption of a move row, in step with MoveToStyleConverter: paused wins over
    /// ongoing, and any other move (or a value that is not a move) has no caption.
    /// </summary>
    public class MoveToStatusConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            BEMoveDetail move = value as BEMoveDetail;

            if (move == null)
                return string.Empty;

            if (move.IsPaused)
                return AppResources.paused;

            if (move.OnGoing && move.StatusEventOA != (int)EventsOA.Paused)
                return AppResources.ongoing;

            return string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
