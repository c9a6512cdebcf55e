namespace BRIRALIX.Drayage.TallaVio.Mobile.Entity.Enums
{
    /// <summary>
    /// The events of a move, as BEMoveDetail.CurrentState() gives the next one.
    /// </summary>
    public enum MoveEvent
    {
        OriginArrival = BEMoveDetail.ORIGIN_ARRIVAL,
        OriginDeparture = BEMoveDetail.ORIGIN_DEPARTURE,
        DestinationArrival = BEMoveDetail.DESTINATION_ARRIVAL,
        DestinationDeparture = BEMoveDetail.DESTINATION_DEPARTURE
    }
}
