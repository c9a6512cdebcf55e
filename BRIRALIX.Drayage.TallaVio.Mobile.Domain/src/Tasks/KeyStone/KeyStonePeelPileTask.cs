/*
 * Holds the inputs for one KeyStonePeelPile task as a TaskDefinition: a task type that never
 * changes, plus terminal and customer ids and text values for the unit, orders and event.
 */
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.Tasks.Abstract;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Domain.Tasks.KeyStone
{
    public class KeyStonePeelPileTask : TaskDefinition
    {
        /// <summary>
        /// The getter returns a constant, so every instance reports KeyStonePeelPile.
        /// </summary>
        public override TaskType TaskType
        {
            get { return TaskType.KeyStonePeelPile; }
        }

        /// <summary>
        /// Nullable, so an unset id stays null rather than zero.
        /// </summary>
        public int? TerminalId { get; set; }
        public int? SalesCustomerId { get; set; }
        public string UnitNo { get; set; }
        public string WorkOrderNo { get; set; }
        public string CustomerOrderNo { get; set; }
        public string EventName { get; set; }
        public string EventElement { get; set; }
        public string EventElementID { get; set; }
    }
}
