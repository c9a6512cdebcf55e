/*
 * Task definition that carries a signature image as raw bytes, together with facility, signee,
 * customer, equipment and chassis details, arrival and departure times stored as strings, an email
 * flag, and refusal details. Its reported task type is SaveFileToCM.
 */
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.Tasks.Abstract;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Domain.Tasks.Documents
{
    public class SendDetentionSignature : TaskDefinition
    {
        public override TaskType TaskType => TaskType.SaveFileToCM;

        public byte[] Content { get; set; }

        public string FacilityCode { get; set; }

        public string SigneeFullName { get; set; }

        public string CustomerNotes { get; set; }

        public bool SendEmail { get; set; }

        public string CustomerCode { get; set; }

        public string EquipmentScacCode { get; set; }

        public string EquipmentNo { get; set; }

        public string ChassisNo { get; set; }

        public string ArriveTime { get; set; }

        public string DepartTime { get; set; }

        public bool RefusedToSign { get; set; }

        public string RefusalReason { get; set; }
    }
}
