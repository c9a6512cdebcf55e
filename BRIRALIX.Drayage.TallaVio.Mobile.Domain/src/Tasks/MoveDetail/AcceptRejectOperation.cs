namespace BRIRALIX.Drayage.TallaVio.Mobile.Domain.Tasks.MoveDetail
{
    /// <summary>
    /// Numeric values are the operation codes used for accept and reject.
    /// </summary>
    public enum AcceptRejectOperation : int
    {
        Accept = 1,
        Reject = 2,
        // Sent after a refresh, a finished move and a move update; SaveList leaves the planned
        // moves as they are for these.
        Refresh = 3,
        REFRESH = Refresh,
        FinishMove = 4,
        Update_Move = 5
    }
}
