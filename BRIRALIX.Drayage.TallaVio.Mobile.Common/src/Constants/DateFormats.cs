/*
 * Custom format strings for formatting and parsing dates and times across the app; uppercase HH is
 * the 24-hour clock.
 */
namespace BRIRALIX.Drayage.TallaVio.Mobile.Common.Constants
{
    public class DateFormats
    {

        public const string StandardHHmmss = "HH:mm:ss";

        public const string TimeHHmm = "HH:mm";

        public const string CurrentWorkday = "MMM dd, yyyy";

        public const string WorkDayTime = "MMM dd, yyyy · HH:mm";

        public const string TankDateFormat = "MM/dd/yyyy";

        public const string StoreAndForward = "MM/dd/yyyy HH:mm:ss";

        public const string MasterDataFormat = "MM/dd/yyyy HH:mm:ss";

        /// <summary>
        /// The backslashes escape the colons, as TimeSpan custom formats require, and here hh is
        /// the TimeSpan's hours component.
        /// </summary>
        public const string Timehhmmss = @"hh\:mm\:ss";
        public const string MMddyyyyHHmm = "MM/dd/yyyy HH:mm";

        public const string MMddyyyyHHmmssWithHyphen = "MM-dd-yyyy HH:mm:ss";

        public const string MMddyyyyHHmmWithHyphen = "MM-dd-yyyy HH:mm";

    }
}
