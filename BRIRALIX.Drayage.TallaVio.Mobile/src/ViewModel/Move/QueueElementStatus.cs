namespace BRIRALIX.Drayage.TallaVio.Mobile.ViewModel.Move
{
    /// <summary>
    /// BEMoveDetail.StatusEventOAI_Manual / StatusEventDAI_Manual; the port detention runner writes 1
    /// when the server accepted the event and 2 when it did not.
    /// </summary>
    public static class QueueElementStatus
    {
        public const int MANUAL_PORT_DETENTION = 1;
        public const int SENDING = 3;
    }
}
