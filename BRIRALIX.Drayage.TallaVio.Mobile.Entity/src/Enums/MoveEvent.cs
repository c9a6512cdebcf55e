namespace BRIRALIX.Drayage.TallaVio.Mobile.Entity.Enums
{
    /// <summary>
    /// The events of a move, each as the state BEMoveDetail.CurrentState() gives once it has been
    /// sent (the state names the event due next).
    /// </summary>
    public enum MoveEvent
    {
        OriginArrival = BEMoveDetail.ORIGIN_DEPARTURE,
        OriginDeparture = BEMoveDetail.DESTINATION_ARRIVAL,
        DestinationArrival = BEMoveDetail.DESTINATION_DEPARTURE,
        DestinationDeparture = BEMoveDetail.END_DEPARTURE
    }
}
