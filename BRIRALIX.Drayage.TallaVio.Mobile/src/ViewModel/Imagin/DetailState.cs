namespace BRIRALIX.Drayage.TallaVio.Mobile.ViewModel.Imagin
{
    /// <summary>
    /// Move states as BEMoveDetail.CurrentState() gives them.
    /// </summary>
    public static class DetailState
    {
        // BEMoveDetail.DESTINATION_DEPARTURE: at the destination, done but for its departure.
        public const int Done = 1003;
    }
}
