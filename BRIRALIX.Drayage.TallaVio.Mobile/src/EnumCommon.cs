namespace BRIRALIX.Drayage.TallaVio.Mobile
{
    public static class EnumCommon
    {
        /// <summary>
        /// The status of a move event (BEMoveDetail.StatusEventOA, OD, DA, DD): 1 accepted, 2 pending.
        /// </summary>
        public enum EventsResult
        {
            PENDING = 2
        }
    }
}
