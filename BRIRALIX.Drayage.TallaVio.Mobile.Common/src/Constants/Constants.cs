namespace BRIRALIX.Drayage.TallaVio.Mobile.Common.Constants
{
    /// <summary>
    /// Values the view models compare: move states (BEMoveDetail.CurrentState(), 1000 = origin
    /// arrival next ... 1004 = all sent), move event statuses (BEMoveDetail.StatusEventOA and the
    /// like: 1 accepted, 2 pending) and the result codes of a BEResult answer.
    /// </summary>
    public class Constants
    {
        // BEMoveDetail.ORIGIN_ARRIVAL and DESTINATION_ARRIVAL: the driver is at the stop, its
        // arrival not yet sent.
        public const int ORIGIN_ARRIVED_STATUS = 1000;
        public const int DESTINATION_ARRIVED_STATUS = 1002;

        public const int RESULT_OK = ResultCodes.SUCCESS;
        public const int RESULT_FAIL = ResultCodes.TRANSACTION_FAILED;
        public const int RESULT_TEN_SECONDS = 10;
        public const int RESULT_MOVE_CANCEL = ResultCodes.MOVE_DOSENT_EXIST;
        // The code TaskManager answers with when it queued the task instead of sending it.
        public const int RESULT_QUEUE = 99;

        // A temperature entered as this value is not range-checked.
        public const double ConstTempTenPow6 = 1000000;

        public static class ActivityProcess
        {
            public const int OriginArrival = 1000;
            public const int OriginDeparture = 1001;
            public const int DestinationArrival = 1002;
            public const int DestinationDeparture = 1003;
        }

        public enum AssignedStatus
        {
            TimeArrivalComplete = 1,
            TimeDepartComplete = 1,
            TimeArrivalInProgress = 2,
            TimeDepartInProgress = 2
        }

        public static class EventStatusValues
        {
            public const int IN_TRANSIT = 2;
        }

        public static class MoveStatusValues
        {
            public const int STATE_CHECK_EMPTY_ORIGIN = 1000;
            public const int STATE_CHECK_EMPTY_DESTINATION = 1001;
            public const int STATE_CHECK_OUT = 1002;
            public const int STATE_CHECK_IN = 1003;
        }

        public static class StatusCode
        {
            public const int RESULT_OK = ResultCodes.SUCCESS;
            public const int RESULT_ERROR = ResultCodes.TRANSACTION_FAILED;
            public const int RESULT_WAITING = RESULT_QUEUE;
        }

        public static class Result
        {
            public const int Success = ResultCodes.SUCCESS;
            public const int Error = ResultCodes.TRANSACTION_FAILED;
            public const int DeviceNotConected = ResultCodes.MOBILEPHONE_NOT_REGISTERED;
            public const int OfflineService = RESULT_QUEUE;
            public const int SessionExpires = 401;
        }
    }
}
