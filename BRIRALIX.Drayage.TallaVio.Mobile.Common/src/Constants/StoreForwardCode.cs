/*
 * Integer statuses for queued store-and-forward events, and the status names shown for them; the
 * names are separate strings with no built-in mapping to the numbers.
 */
namespace BRIRALIX.Drayage.TallaVio.Mobile.Common.Constants
{
    public class StoreForwardCode
    {
        /// <summary>
        /// IN_QUEUE and PENDING are both 0, two names for one stored status.
        /// </summary>
        public const int EVENT_STATUS_IN_QUEUE = 0;
        public const int EVENT_STATUS_PENDING = 0;
        public const int EVENT_STATUS_EXECUTING = 1;
        public const int EVENT_STATUS_COMPLETED = 2;
        public const int EVENT_STATUS_FAILED = 3;

        public const string EVENT_NAME_STATUS_PENDING = "PENDING";
        public const string EVENT_NAME_STATUS_EXECUTING = "EXECUTING";
        public const string EVENT_NAME_STATUS_COMPLETED = "COMPLETED";
        public const string EVENT_NAME_STATUS_FAILED = "FAILED";
    }
}
