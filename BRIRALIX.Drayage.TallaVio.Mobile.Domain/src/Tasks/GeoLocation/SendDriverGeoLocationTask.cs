/*
 * Task definition for one driver position report, tying the position to a PRO number and a
 * customer order by number and id, plus a flag saying whether that customer is onboarded in
 * Connect.
 */
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.Tasks.Abstract;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Domain.Tasks.GeoLocation
{
    public class SendDriverGeoLocationTask : TaskDefinition
    {
        public override TaskType TaskType => TaskType.SaveDriverLocation;
        public string ProNumber { get; set; }
        public string CustomerOrderNo { get; set; }
        public int CustomerOrderId { get; set; }
        public bool IsCustomerOnBoardedInConnect { get; set; }
    }
}
