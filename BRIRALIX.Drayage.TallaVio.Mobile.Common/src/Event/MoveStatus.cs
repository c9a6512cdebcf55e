namespace BRIRALIX.Drayage.TallaVio.Mobile.Common.Event
{
    /// <summary>
    /// Values of a move event status (BEMoveDetail.StatusEventOA) beyond those the senders write
    /// (0 none, 1 accepted, 2 pending).
    /// </summary>
    public enum MoveStatus
    {
        Dry = 3
    }
}
