/*
 * Task definition naming a piece of equipment and the customer order and work order to validate it
 * against.
 */
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.Tasks.Abstract;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Domain.Tasks.MoveDetail
{
    public class EquipmentValidationTask : TaskDefinition
    {
        public override TaskType TaskType => TaskType.EquipmentValidation;

        public string EquipmentNo { get; set; }

        public int CustomerOrderId { get; set; }

        public int WorkOrderId { get; set; }
    }
}
