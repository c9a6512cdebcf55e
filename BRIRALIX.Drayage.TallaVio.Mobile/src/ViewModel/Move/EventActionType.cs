namespace BRIRALIX.Drayage.TallaVio.Mobile.ViewModel.Move
{
    /// <summary>
    /// BEMoveDetail.ArrivalOrigType and the other event types (BEMoveDetail.CONFIRMATION_TYPE_MANUAL / _AUTO).
    /// </summary>
    public enum EventActionType
    {
        DriverEvent = 1
    }
}
