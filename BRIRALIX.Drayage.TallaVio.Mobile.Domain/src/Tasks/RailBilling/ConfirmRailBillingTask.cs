/*
 * Task definition for a rail billing confirmation, carrying shipment id, load type and container
 * number alongside the base fields.
 */
namespace BRIRALIX.Drayage.TallaVio.Mobile.Domain.Tasks.RailBilling
{
    #region using sentences

    using Entity.Tasks.Abstract;

    #endregion using sentences

    public class ConfirmRailBillingTask : TaskDefinition
    {
        public override TaskType TaskType => TaskType.ConfirmRailBilling;

        public string ShipmentId { set; get; }
        public string LoadType { set; get; }
        public string ContainerNo { set; get; }
    }
}
