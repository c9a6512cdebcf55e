namespace BRIRALIX.Drayage.TallaVio.Mobile.ViewModel.Imagin
{
    /// <summary>
    /// Move states as BEMoveDetail.CurrentState() gives them.
    /// </summary>
    public static class DetailState
    {
        // BEMoveDetail.END_DEPARTURE: every event of the move sent.
        public const int Done = 1004;
    }
}
