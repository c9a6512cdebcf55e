namespace BRIRALIX.Drayage.TallaVio.Mobile.Entity.Kiosk
{
    /// <summary>
    /// Business entity returned to send digitalize documen.
    /// </summary>
    public class BESendDigitalizedDocumentResult : BEResult
    {
        /// <summary>
        /// Gets or sets Result
        /// </summary>
        public int Result { get; set; }

        /// <summary>
        /// Gets or sets ResultMessage.
        /// </summary>
        public string ResultMessage { get; set; }

        /// <summary>
        /// Gets or sets ResultMessageSpanish.
        /// </summary>
        public string ResultMessageSpanish { get; set; }
    }
}
