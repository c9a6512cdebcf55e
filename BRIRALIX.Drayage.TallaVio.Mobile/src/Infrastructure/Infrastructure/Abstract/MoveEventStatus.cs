namespace BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Infrastructure.Abstract
{
    /// <summary>
    /// BEMoveDetail.EnterRailBillingSaved: 0 while the rail billing is still to be entered.
    /// </summary>
    public enum RailBillingStatus
    {
        Pending = 0
    }

    /// <summary>
    /// BEMoveDetail.ContainerChassisDamageRequested: 0 while the damage report is still to be sent.
    /// </summary>
    public enum ContainerChassisStatus
    {
        Pending = 0
    }

    /// <summary>
    /// BEMoveDetail.StatusEventOAI_Auto / StatusEventDAI_Auto, as the automatic port detention runner
    /// writes them: 1 when the server accepted the arrival, 2 when it did not.
    /// </summary>
    public enum PortDetentionAutoStatus
    {
        PAAReported = 1,
        PADReported = 2
    }
}
