/*
 * Task definition for looking up the scan status of required documents on a move; it adds an
 * integer MoveId.
 */
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.Tasks.Abstract;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Domain.Tasks.Documents
{
    public class RequiredDocumentTask : TaskDefinition
    {
        public override TaskType TaskType => TaskType.RequiredDocument;
        public int MoveId { get; set; }
    }
}
