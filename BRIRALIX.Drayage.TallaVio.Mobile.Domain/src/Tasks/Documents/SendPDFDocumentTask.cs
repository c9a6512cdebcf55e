/*
 * Task definition for sending a merged PDF; it carries the document type and a source string, and
 * the move and location come from the base.
 */
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.Tasks.Abstract;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Domain.Tasks.Documents
{
    public class SendPDFDocumentTask : TaskDefinition
    {
        public override TaskType TaskType => TaskType.SendPDFDocument;
        public string DocType { get; set; }
        public string Source { get; set; }
    }
}
