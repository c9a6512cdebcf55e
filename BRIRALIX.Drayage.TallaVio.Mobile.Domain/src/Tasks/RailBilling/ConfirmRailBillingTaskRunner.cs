/*
 * Confirms rail billing for a move by passing the task's external move id, shipment id, load type
 * and container number to the waybill client and returning the waybill it gives back.
 */
namespace BRIRALIX.Drayage.TallaVio.Mobile.Domain.Tasks.RailBilling
{
    #region using sentences

    using System.Threading.Tasks;
    using Entity;
    using Entity.Tasks.Abstract;
    using Infrastructure.BackgroundTasks;
    using Infrastructure.WebServices.REST.Clients.Abstract;
    using TELDEVIA.Xamarin.Forms.Persistence.Storage;

    #endregion using sentences

    public class ConfirmRailBillingTaskRunner : BackgroundTask<ConfirmRailBillingTask, BEWayBill>
    {
        private readonly IPersistentStorageManager _storageManager;
        private readonly IWaybillClient _waybillClient;

        public ConfirmRailBillingTaskRunner(IWaybillClient WaybillClient, IPersistentStorageManager storageManager)
        {
            _waybillClient = WaybillClient;
            _storageManager = storageManager;
        }

        public override TaskType Type => TaskType.ConfirmRailBilling;

        public override async Task<BEWayBill> Execute(ConfirmRailBillingTask data)
        {
            // Nothing is caught here, so client errors propagate to whatever runs the task. The
            // argument order must match the client's parameters.
            return await _waybillClient.GetRailBillConfirmationAsync(data.ExternalMoveId, data.ShipmentId, data.LoadType,data.ContainerNo);
        }
    }
}
