/*
 * Turns a queued AcceptRejectTask into one AcceptRejectRequest, sends it through the injected
 * moves client and returns the client's BEResult unchanged.
 */
using System.Threading.Tasks;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.Tasks.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.BackgroundTasks;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices.REST.Clients.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices.REST.Requests;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Domain.Tasks.MoveDetail
{
    public class AcceptRejectTaskRunner : BackgroundTask<AcceptRejectTask, BEResult>
    {
        private readonly IMovesClient _movesClient;

        public AcceptRejectTaskRunner(IMovesClient movesClient)
        {
            _movesClient = movesClient;
        }

        public override TaskType Type => TaskType.AcceptRejectTask;

        public override async Task<BEResult> Execute(AcceptRejectTask data)
        {
            // Location, accuracy, provider, formatted date and timezone come from members the task
            // inherits from TaskDefinition. The list reference is passed as it is, and Operation
            // is sent as the enum's underlying integer.
            var request = new AcceptRejectRequest()
            {
                BEAcceptReject = data.AcceptRejectListRequest,
                Latitude = data.Latitude,
                Longitude = data.Longitude,
                PDate = data.FormattedDate,
                Timezone = data.Timezone, 
                VAccuracy = data.Accuracy,
                VProvider = data.LocationProvider,
                Operation = (int) data.Operation
            };
            // Exceptions from the awaited client call propagate out of Execute; nothing here
            // retries or substitutes a result.
            return await _movesClient.SendAcceptRejectConfirmation(request);
        }
    }
}
