namespace BRIRALIX.Drayage.TallaVio.Mobile.Entity.Kiosk
{
    /// <summary>
    /// Business entity for containing Pegasus Document Page.
    /// </summary>
    public class BEDocumentPage
    {
        /// <summary>
        /// Gets or sets page number.
        /// </summary>
        public int pageNumber { get; set; }

        /// <summary>
        /// Gets or sets content.
        /// </summary>
        public byte[] content { get; set; }

        /// <summary>
        /// Gets or sets format.
        /// </summary>
        public string fileFormat { get; set; }
    }
}
