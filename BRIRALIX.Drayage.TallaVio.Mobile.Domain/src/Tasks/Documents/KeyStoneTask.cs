/*
 * Task definition of type SendToKeyStonePrint that carries a driver terminal id, unit number, work
 * order number, action and document type for a print request.
 */
using System;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.Tasks.Abstract;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Domain.Tasks.Documents
{
    public class KeyStoneTask: TaskDefinition
    {
        /// <summary>
        /// The task type.
        /// </summary>
        public override TaskType TaskType => TaskType.SendToKeyStonePrint;

        public int DriverTerminalId { get; set; }

        public string UnitNo { get; set; }

        public string WorkOrderNo { get; set; }
        
        public string Action { get; set; }

        public string DocumentType { get; set; }

    }
}
