/*
 * Task definition for fetching move details; it adds no fields, so the runner reads only the base
 * definition's values.
 */
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.Tasks.Abstract;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Domain.Tasks.MoveDetail
{
    public class GetMoveDetailTask : TaskDefinition
    {
        public override TaskType TaskType => TaskType.GetMoveDetails;
    }
}
