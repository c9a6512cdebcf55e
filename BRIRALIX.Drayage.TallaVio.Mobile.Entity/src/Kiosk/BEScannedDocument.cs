namespace BRIRALIX.Drayage.TallaVio.Mobile.Entity.Kiosk
{
    /// <summary>
    /// Business entity containing scanned document.
    /// </summary>
    public class BEScannedDocument
    {
        /// <summary>
        /// Gets or sets documentType
        /// </summary>
        public string documentType { get; set; }

        /// <summary>
        /// Gets or sets sentToPegasusDate
        /// </summary>
        public string sentToPegasusDate { get; set; }

        /// <summary>
        /// Gets or sets sentToCMDate
        /// </summary>
        public string sentToCMDate { get; set; }

        /// <summary>
        /// Gets or sets internalDocId
        /// </summary>
        public string internalDocId { get; set; }
    }
}
