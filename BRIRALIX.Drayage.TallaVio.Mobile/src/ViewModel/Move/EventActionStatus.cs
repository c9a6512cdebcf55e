namespace BRIRALIX.Drayage.TallaVio.Mobile.ViewModel.Move
{
    /// <summary>
    /// BEMoveDetail.StatusEventOA, OD, DA, DD: 1 accepted, 2 pending.
    /// </summary>
    public enum EventActionStatus
    {
        Pending = 2
    }
}
