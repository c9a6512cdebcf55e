using BRIRALIX.Drayage.TallaVio.Mobile.Entity.Tasks.Abstract;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Domain.Tasks.Documents
{
    /// <summary>
    /// Implementation for task for get document from CM
    /// </summary>
    public class GetDocumentFromCMTask : TaskDefinition
    {
        /// <summary>
        /// The task type.
        /// </summary>
        public override TaskType TaskType => TaskType.GetDocumentFromCM;

        /// <summary>
        /// The content key of the document to fetch from the CM system.
        /// </summary>
        public string contentKey { get; set; }
    }
}
