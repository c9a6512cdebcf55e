namespace BRIRALIX.Drayage.TallaVio.Mobile.ViewModel.Move
{
    /// <summary>
    /// The move-detail action button, one per event; the values are BEMoveDetail.CurrentState().
    /// </summary>
    public enum DETAIL_BUTTON_STATE : ushort
    {
        ORIGIN_ARRIVAL = 1000,
        ORIGIN_DEPARTURE = 1001,
        DESTINATION_ARRIVAL = 1002,
        DESTINATION_DEPARTURE = 1003,
        COMPLETED = 1004
    }
}
