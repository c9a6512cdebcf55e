/*
 * Runs a payout-rate request by passing the task's external move id, coordinates, formatted date,
 * timezone, accuracy and location provider to the moves client, then returns the payout result it
 * gives back.
 */
namespace BRIRALIX.Drayage.TallaVio.Mobile.Domain.Tasks.Payout
{
    #region using sentences

    using System.Threading.Tasks;
    using Entity;
    using Entity.Tasks.Abstract;
    using Infrastructure.BackgroundTasks;
    using Infrastructure.WebServices.REST.Clients.Abstract;

    #endregion using sentences

    public class GetPayoutRatesTask : BackgroundTask<GetPayoutRates, BEPayoutResult>
    {
        private readonly IMovesClient _serviceClient;

        public GetPayoutRatesTask(IMovesClient serviceClient)
        {
            _serviceClient = serviceClient;
        }

        public override TaskType Type => TaskType.GetPayoutRates;

        /// <summary>
        /// Has no catch of its own, so client failures reach the caller as they are. The arguments
        /// are positional and must stay in the client's parameter order.
        /// </summary>
        public override Task<BEPayoutResult> Execute(GetPayoutRates data)
        {
            return _serviceClient.GetPayoutAsync(
               data.ExternalMoveId,
               data.Latitude,
               data.Longitude,
               data.FormattedDate,
               data.Timezone,
               data.Accuracy,
               data.LocationProvider);
        }
    }
}
