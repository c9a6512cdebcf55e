namespace BRIRALIX.Drayage.TallaVio.Mobile.Common
{
    /// <summary>
    /// Move states as BEMoveDetail.CurrentState() gives them (the next event the move waits for).
    /// </summary>
    public static class MoveState
    {
        // BEMoveDetail.ORIGIN_ARRIVAL: the move is started, the driver not yet at the origin.
        public const int Confirmed = 1000;
        // BEMoveDetail.ORIGIN_DEPARTURE: at the origin.
        public const int ArriveOrigin = 1001;
        // BEMoveDetail.DESTINATION_ARRIVAL: departed from the origin, on the way.
        public const int Started = 1002;
        // BEMoveDetail.DESTINATION_DEPARTURE: at the destination.
        public const int ArriveDestination = 1003;
    }
}
