namespace BRIRALIX.Drayage.TallaVio.Mobile.Entity.SendDocument
{
    /// <summary>
    /// To send document selection
    /// </summary>
    public enum SendDocumentTypeSelector
    {
        /// <summary>
        /// Document
        /// </summary>
        Document,

        /// <summary>
        /// First Time add Document
        /// </summary>
        AddDocument,

        /// <summary>
        /// Document of the work order that takes scanned pages, required or additional (a Document)
        /// </summary>
        Required = Document,

        /// <summary>
        /// Required document of the work order, as the move detail stores it
        /// </summary>
        WorkOrder = Required,

        /// <summary>
        /// Signature capture stored as a document of the move
        /// </summary>
        MoveDocument,

        /// <summary>
        /// Signature capture of the move, as each signature screen names it
        /// </summary>
        Move = MoveDocument,

        MoveDetail = MoveDocument,

        JobRecord = MoveDocument
    }
}
