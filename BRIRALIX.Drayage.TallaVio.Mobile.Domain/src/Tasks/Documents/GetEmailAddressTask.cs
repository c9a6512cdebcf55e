/*
 * Task definition asking for the email addresses stored for one facility, named by the string
 * facilityID.
 */
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.Tasks.Abstract;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Domain.Tasks.Documents
{
    public class GetEmailAddressTask : TaskDefinition
    {
        public override TaskType TaskType => TaskType.GetEmailAddress;
        public string facilityID { get; set; }
    }
}
