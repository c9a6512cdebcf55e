namespace BRIRALIX.Drayage.TallaVio.Mobile.ViewModel.Dialog
{
    /// <summary>
    /// BEMoveDetail.ContainerChassisDamageRequested: 1 once the damage report was sent.
    /// </summary>
    public enum ContainerChassisDamageRequestedStatusEnum
    {
        Requested = 1
    }
}
