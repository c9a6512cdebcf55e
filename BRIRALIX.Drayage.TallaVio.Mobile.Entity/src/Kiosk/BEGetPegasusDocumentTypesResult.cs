namespace BRIRALIX.Drayage.TallaVio.Mobile.Entity.Kiosk
{
    /// <summary>
    /// Business entity returned to get documentTypes.
    /// </summary>
    public class BEGetPegasusDocumentTypesResult : BEResult
    {
        /// <summary>
        /// Gets DocumentTypesList
        /// </summary>
        public string[] DocumentTypesList;
    }
}
