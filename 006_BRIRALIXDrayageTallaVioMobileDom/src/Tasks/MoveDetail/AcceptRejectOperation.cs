namespace BRIRALIX.Drayage.TallaVio.Mobile.Domain.Tasks.MoveDetail
{
    /// <summary>
    /// Numeric values are the operation codes used for accept and reject.
    /// </summary>
    public enum AcceptRejectOperation : int
    {
        Accept = 1,
        Reject = 2
    }
}
