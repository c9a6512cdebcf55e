namespace BRIRALIX.Drayage.TallaVio.Mobile.Entity.Kiosk
{
    using System.Collections.Generic;

    /// <summary>
    /// Business entity returned to get documenttypes by move.
    /// </summary>
    public class BEGetDocumentTypesByMoveResult : BEResult
    {
        /// <summary>
        /// Gets or sets Result
        /// </summary>
        public int Result { get; set; }

        /// <summary>
        /// Gets or sets ResultMessage
        /// </summary>
        public string ResultMessage { get; set; }

        /// <summary>
        /// Gets or sets ResultMessageSpanish
        /// </summary>
        public string ResultMessageSpanish { get; set; }

        /// <summary>
        /// Gets or sets DocumentTypeList
        /// </summary>
        public List<BEDocumentType> DocumentTypeList { get; set; }
    }
}
