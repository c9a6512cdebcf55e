using System;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.Constant;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Helpers
{
    public static class DateTimeExtensions
    {
        /// <summary>
        /// The date as the assigned-moves headings show it (ViewConstants.DATE_FORMAT_ASSIGNED, month
        /// name in the current culture).
        /// </summary>
        public static string FormattedDate(this DateTime date)
        {
            return date.ToString(ViewConstants.DATE_FORMAT_ASSIGNED);
        }
    }
}
