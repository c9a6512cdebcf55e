/*
 * Task definition for adding email addresses at one facility: it carries the facility code, the
 * facility name and the addresses, which its runner copies into a web request.
 */
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.Tasks.Abstract;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Domain.Tasks.Documents
{
    public class AddEmailAddressTask : TaskDefinition
    {
        public override TaskType TaskType => TaskType.AddEmailAddress;
        public string facilityCode { get; set; }
        public string facilityName { get; set; }
        public string[] emailIDs { get; set; }
    }
}
