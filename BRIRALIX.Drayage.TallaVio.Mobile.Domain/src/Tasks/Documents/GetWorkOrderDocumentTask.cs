/*
 * Task definition of type GetWorkOrderDocument that carries the work order number whose documents
 * are requested.
 */
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.Tasks.Abstract;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Domain.Tasks.Documents
{
    public class GetWorkOrderDocumentTask : TaskDefinition
    {
        public override TaskType TaskType => TaskType.GetWorkOrderDocument;

        public string workOrderNo { get; set; }
    }
}
