namespace BRIRALIX.Drayage.TallaVio.Mobile.ViewModel
{
    /// <summary>
    /// BEMoveDetail.ContainerChassisRequested / ContainerChassisDamageRequested: 1 once requested.
    /// </summary>
    public enum EnterContainerChassisRequested
    {
        Requested = 1
    }
}
