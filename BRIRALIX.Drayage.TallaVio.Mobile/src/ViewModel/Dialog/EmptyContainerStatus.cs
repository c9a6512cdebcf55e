namespace BRIRALIX.Drayage.TallaVio.Mobile.ViewModel.Dialog
{
    /// <summary>
    /// BEMoveDetail.EmptyContainerRequested / ContainerChassisRequested: 1 once requested.
    /// </summary>
    public enum EmptyContainerStatus
    {
        Requested = 1
    }
}
