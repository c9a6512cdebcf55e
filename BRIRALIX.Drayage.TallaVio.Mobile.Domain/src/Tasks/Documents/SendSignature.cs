/*
 * Task definition for a customer e-signature: the image bytes, the facility, the signee and notes,
 * a send-email flag, and the customer, equipment and chassis identifiers tied to the signature.
 */
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.Tasks.Abstract;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Domain.Tasks.Documents
{
    public class SendSignature : TaskDefinition
    {
        public override TaskType TaskType => TaskType.SendSignature;
        public byte[] Content { get; set; }
        public string FacilityCode { get; set; }
        public string SigneeFullName { get; set; }
        public string CustomerNotes { get; set; }
        public bool SendEmail { get; set; }
        public string CustomerCode { get; set; }
        public string EquipmentScacCode { get; set; }
        public string EquipmentNo { get; set; }
        public string ChassisNo { get; set; }
    }
}
