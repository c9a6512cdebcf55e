namespace BRIRALIX.Drayage.TallaVio.Mobile.ViewModel.Move
{
    /// <summary>
    /// Value of the BEMoveDetail request flags (ContainerChassisRequested, ContainerChassisDamageRequested)
    /// once the request was sent.
    /// </summary>
    public static class ExecutionResult
    {
        public const int Succeeded = 1;
    }
}
