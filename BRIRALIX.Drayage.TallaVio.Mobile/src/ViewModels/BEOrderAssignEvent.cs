namespace BRIRALIX.Drayage.TallaVio.Mobile.ViewModels
{
    /// <summary>
    /// BEMoveDetail.StatusEventOA of an ongoing move.
    /// </summary>
    public enum BEOrderAssignEvent
    {
        // Started, its origin arrival not sent yet.
        StartStepNoJob = 0
    }
}
