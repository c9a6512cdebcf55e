namespace BRIRALIX.Drayage.TallaVio.Mobile.ViewModel.Move
{
    /// <summary>
    /// BEMoveDetail.CurrentState() at a port gate: waiting for the origin (1000) or destination (1002) arrival.
    /// </summary>
    public enum EMoveState
    {
        Pending_Gate_Out = 1000,
        Pending_Gate_In = 1002
    }
}
