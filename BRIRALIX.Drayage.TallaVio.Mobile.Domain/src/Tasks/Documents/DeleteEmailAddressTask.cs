/*
 * Task definition for removing facility email entries; it holds only the integer ids of the
 * entries, which the runner passes to a delete request.
 */
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.Tasks.Abstract;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Domain.Tasks.Documents
{
    public class DeleteEmailAddressTask : TaskDefinition
    {
        public override TaskType TaskType => TaskType.DeleteEmailAddress;
        public int[] facilityEmailIds { get; set; }
    }
}
