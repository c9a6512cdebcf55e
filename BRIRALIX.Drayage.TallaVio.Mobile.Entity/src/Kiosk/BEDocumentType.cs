namespace BRIRALIX.Drayage.TallaVio.Mobile.Entity.Kiosk
{
    using System;

    /// <summary>
    /// Business entity for containing Pegasus Document Type.
    /// </summary>
    public class BEDocumentType
    {
        /// <summary>
        /// Gets or sets DocumentTypeDescription
        /// </summary>
        public string DocumentTypeDescription { get; set; }

        /// <summary>
        /// Gets or sets SentToCM
        /// </summary>
        public DateTime SentToCM { get; set; }

        /// <summary>
        /// Gets or sets IndexedDate
        /// </summary>
        public DateTime IndexedDate { get; set; }
    }
}
