/*
 * Task definition that requests the document type list; its single input, isROUser, is passed
 * straight to the service.
 */
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.Tasks.Abstract;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Domain.Tasks.Documents
{
    public class DocumentTypeList : TaskDefinition
    {
        public override TaskType TaskType => TaskType.DocumentTypeList;
        public bool isROUser {get; set;}
    }
}
