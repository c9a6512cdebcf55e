namespace BRIRALIX.Drayage.TallaVio.Mobile.Entity
{
    /// <summary>
    /// Status codes of a move (BEMoveDetail.MoveStatus) and the states of its progress (BEMoveDetail.CurrentState())
    /// </summary>
    public static class MoveStatus
    {
        public const string Finished = BEMoveDetail.STATUS_FINISHED;
        public const string Completed = BEMoveDetail.STATUS_COMPLETED;
        // The codes the app itself sets on the moves that leave the assigned list (GetMoveList("A")):
        // completed ("C", also read as the last finished move), planned and error.
        public const string CeaseTransaction = BEMoveDetail.STATUS_COMPLETED;
        public const string PartiallyCompleted = BEMoveDetail.STATUS_PLANNED;
        public const string CouldNotComplete = BEMoveDetail.STATUS_ERROR;
        public const string DryRunFinished = "R";
        public const string DriverPaid = "DP";
        public const string Posting = "PO";

        public const int PreStart = BEMoveDetail.PRE_START;
        public const int Start = BEMoveDetail.ORIGIN_ARRIVAL;
        public const int Arrive = BEMoveDetail.ORIGIN_DEPARTURE;
        public const int LoadContainer = BEMoveDetail.ORIGIN_DEPARTURE;
        public const int SaveArrivalInformation = BEMoveDetail.ORIGIN_DEPARTURE;
        public const int Departure = BEMoveDetail.DESTINATION_ARRIVAL;
        public const int End = BEMoveDetail.DESTINATION_DEPARTURE;
        public const int UnloadContainer = BEMoveDetail.DESTINATION_DEPARTURE;
    }
}
