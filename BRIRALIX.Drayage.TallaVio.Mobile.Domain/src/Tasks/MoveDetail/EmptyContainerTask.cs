/*
 * Task payload holding a prebuilt EmptyContainerRequest, which EmptyContainerTaskRunner wraps with
 * the task's inherited location and date fields before sending.
 */
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.Tasks.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices.REST.Requests;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Domain.Tasks.MoveDetail
{
    public class EmptyContainerTask : TaskDefinition
    {
        public override TaskType TaskType => TaskType.EmptyContainerTask;

        public EmptyContainerRequest EmptyContainerRequest { get; set; }
    }
}
