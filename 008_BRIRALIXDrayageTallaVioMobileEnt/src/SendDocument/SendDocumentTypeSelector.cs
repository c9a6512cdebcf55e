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
        AddDocument
    }
}
