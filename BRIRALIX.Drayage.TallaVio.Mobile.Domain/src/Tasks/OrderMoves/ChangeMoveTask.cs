/*
 * Task payload that identifies a move by its integer MoveId and is tagged as
 * TaskType.ChangeMoveTask.
 */
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.Tasks.Abstract;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Domain.Tasks.OrderMoves
{
    public class ChangeMoveTask : TaskDefinition
    {
        public override TaskType TaskType => TaskType.ChangeMoveTask;
        public int MoveId { get; set; }
    }
}
