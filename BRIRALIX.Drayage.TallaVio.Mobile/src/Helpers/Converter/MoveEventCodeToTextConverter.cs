/*
 * Maps a numeric move event status to localized text for binding: the constructor fills a lookup
 * from six EventStatus values to resource strings, and Convert parses the bound value and looks it
 * up.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Xamarin.Forms;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Helpers.Converter
{
    public class MoveEventCodeToTextConverter : IValueConverter
    {
        /// <summary>
        /// Keyed by the integer value of each EventStatus, which is what Convert parses from the
        /// bound value.
        /// </summary>
        private readonly Dictionary<int, string> _statusText;

        public MoveEventCodeToTextConverter()
        {
            _statusText = new Dictionary<int, string>();
            _statusText.Add((int)EventStatus.Planned, Resources.Strings.AppResources.EVENT_NAME_STATUS_PLANNED);
            _statusText.Add((int)EventStatus.Ongoing, Resources.Strings.AppResources.EVENT_NAME_STATUS_EXECUTING);
            _statusText.Add((int)EventStatus.Completed, Resources.Strings.AppResources.EVENT_NAME_STATUS_COMPLETED);
            _statusText.Add((int)EventStatus.Failed, Resources.Strings.AppResources.EVENT_NAME_STATUS_FAILED);
            _statusText.Add((int)EventStatus.ReadyToStart, Resources.Strings.AppResources.EVENT_NAME_STATUS_READY_TO_START);
            _statusText.Add((int)EventStatus.OnHold, Resources.Strings.AppResources.EVENT_NAME_STATUS_ONHOLD);
        }

        #region IValueConverter implementation

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            int statusCode = 0;
            // The value is parsed from its ToString text, so null or any value whose text is not
            // an integer, such as "abc", yields an empty string.
            if (value == null || !int.TryParse(value.ToString(), out statusCode))
            {
                return string.Empty;
            }

            // A parsed code outside the six registered statuses is not caught here; the dictionary
            // indexer throws KeyNotFoundException.
            return _statusText[statusCode];
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
