/*
 * Task definition carrying one BEAdditionalInformation object for assigning a chassis and a
 * container; the location and time come from the base.
 */
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.Tasks.Abstract;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Domain.Tasks.MoveDetail
{
    public class AssignChasisAndContainer: TaskDefinition
    {
        public override TaskType TaskType => TaskType.AssignChasisAndContainerTask;
        public BEAdditionalInformation AdditionalInformation { get; set; }
    }
}
