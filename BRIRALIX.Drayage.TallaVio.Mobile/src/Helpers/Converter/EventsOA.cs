namespace BRIRALIX.Drayage.TallaVio.Mobile.Helpers.Converter
{
    /// <summary>
    /// Values of BEMoveDetail.StatusEventOA beyond those the senders write (0 none, 1 accepted, 2 pending).
    /// </summary>
    public enum EventsOA
    {
        Paused = 4
    }
}
