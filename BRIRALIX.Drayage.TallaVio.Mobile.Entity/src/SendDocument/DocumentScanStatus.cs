namespace BRIRALIX.Drayage.TallaVio.Mobile.Entity.SendDocument
{
    using BRIRALIX.Drayage.TallaVio.Mobile.Common.Helpers;

    /// <summary>
    /// Class of document with scanned status
    /// </summary>
    public class DocumentScanStatus : BindableBase
    {
        /// <summary>
        /// contains the document type the scanned is associated with
        /// </summary>
        private string _documentType;

        /// <summary>
        /// Whether the document has been scanned or not
        /// </summary>
        private bool _isScanned;

        /// <summary>
        /// Gets or sets the document type
        /// </summary>
        public string DocumentType
        {
            get => _documentType;
            set => this.SetProperty(ref _documentType, value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether the document has been scanned
        /// </summary>
        public bool IsScanned
        {
            get => _isScanned;
            // IsScanButtonVisible has no field of its own and is always the inverse of this value.
            set => this.SetProperty(ref _isScanned, value);
        }

        /// <summary>
        /// Gets a value indicating whether the scan button is visible
        /// </summary>
        public bool IsScanButtonVisible => !IsScanned;
    }
}
