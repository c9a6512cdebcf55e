namespace BRIRALIX.Drayage.TallaVio.Mobile.Services
{
    public static class BRIRALIXMove
    {
        /// <summary>
        /// Move states as BEMoveDetail.CurrentState() gives them.
        /// </summary>
        public enum State
        {
            // BEMoveDetail.DESTINATION_ARRIVAL: departed from the origin, on the way to the destination.
            OnWay = 1002
        }
    }
}
