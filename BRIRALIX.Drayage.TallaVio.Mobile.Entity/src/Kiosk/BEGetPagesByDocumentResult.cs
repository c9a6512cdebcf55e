namespace BRIRALIX.Drayage.TallaVio.Mobile.Entity.Kiosk
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Business entity returned by get pages by document result.
    /// </summary>
    public class BEGetPagesByDocumentResult : BEResult
    {
        /// <summary>
        /// Gets DocumentTypeDescription.
        /// </summary>
        public string DocumentTypeDescription { get; set; }

        /// <summary>
        /// Gets SentToCM.
        /// </summary>
        public DateTime SentToCM { get; set; }

        /// <summary>
        /// Gets IndexedDate.
        /// </summary>
        public DateTime IndexedDate { get; set; }

        /// <summary>
        /// Gets DocumentPageList.
        /// </summary>
        public List<BEDocumentPage> DocumentPageList { get; set; }
    }
}
