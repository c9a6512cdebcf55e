using BRIRALIX.Drayage.TallaVio.Mobile.Entity.Tasks.Abstract;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Domain.Tasks.Documents
{
    /// <summary>
    /// Implementation of task to get document as PDF
    /// </summary>
    public class GetDocumentAsPdfTask : TaskDefinition
    {
        public override TaskType TaskType => TaskType.GetDocumentAsPdf;

        /// <summary>
        /// Content key of the document to fetch as PDF.
        /// </summary>
        public string contentKey { get; set; }
    }
}
