namespace BRIRALIX.Drayage.TallaVio.Mobile.Entity.Kiosk
{
    /// <summary>
    /// Business entity Returned to get the BillOfLading.
    /// </summary>
    public class BEGetBillOfLadingResult : BEResult
    {
        /// <summary>
        /// Gets or sets the Result
        /// </summary>
        public int Result { get; set; }

        /// <summary>
        /// Gets or sets the ResultMessage
        /// </summary>
        public string ResultMessage { get; set; }

        /// <summary>
        /// Gets or sets the ResultMessageSpanish
        /// </summary>
        public string ResultMessageSpanish { get; set; }

        /// <summary>
        /// Gets or sets the ContentKey
        /// </summary>
        public string contentKey { get; set; }
    }
}
