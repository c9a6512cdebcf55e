/*
 * Defines the rail billing task, which carries a BEAdditionalInformation, and its runner. The
 * runner wraps that object in a SendRailBillingRequest with the task's formatted date, timezone,
 * coordinates, provider and accuracy, and returns the moves client's BEResult.
 */
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.Tasks.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.BackgroundTasks;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices.REST;
using System.Threading.Tasks;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices.REST.Clients.Abstract;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Domain.Tasks.OrderMoves
{
    public class SendRailBillingTask : TaskDefinition
    {
        /// <summary>
        /// Initialized inline with a protected setter, so a derived task could assign a different
        /// type.
        /// </summary>
        public override TaskType TaskType { get; protected set; } = TaskType.SendRailBillingTask;
        public BEAdditionalInformation AdditionalInformation { get; set; }
    }

    public class SendRailBillingTaskRunner : BackgroundTask<SendRailBillingTask, BEResult>
    {
        private readonly IMovesClient _movesClient;

        public override TaskType Type { get; protected set; } = TaskType.SendRailBillingTask;

        public SendRailBillingTaskRunner(IMovesClient movesClient)
        {
            _movesClient = movesClient;
        }

        /// <summary>
        /// Returns the client's task directly without awaiting it; it does not inspect the result
        /// or touch any stored move.
        /// </summary>
        public override Task<BEResult> Execute(SendRailBillingTask data)
        {
            var request = new SendRailBillingRequest()
            {
                BeAdditionalInformation = data.AdditionalInformation,
                PDate = data.FormattedDate,
                Timezone = data.Timezone,
                Latitude = data.Latitude,
                Longitude = data.Longitude,
                VProvider = data.LocationProvider,
                VAccuracy = data.Accuracy
            };
            return _movesClient.SendRailBillingAsync(request);
        }
    }
}
