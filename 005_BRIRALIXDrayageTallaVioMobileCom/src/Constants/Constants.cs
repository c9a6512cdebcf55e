namespace BRIRALIX.Drayage.TallaVio.Mobile.Common.Constants
{
    /// <summary>
    /// Values the view models compare: move states (BEMoveDetail.CurrentState()) and the result
    /// codes of a BEResult answer.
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
    }
}
