/*
 * Sends an EmptyContainerTask to the moves client as a SendEmptyContainer request and hands back
 * the client's BEResult without inspecting it.
 */
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.Tasks.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.BackgroundTasks;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices.REST.Clients.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices.REST.Requests;
using System.Threading.Tasks;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Domain.Tasks.MoveDetail
{
    public class EmptyContainerTaskRunner : BackgroundTask<EmptyContainerTask, BEResult>
    {
        private readonly IMovesClient _movesClient;

        public EmptyContainerTaskRunner(IMovesClient movesClient)
        {
            _movesClient = movesClient;
        }

        public override TaskType Type => TaskType.EmptyContainerTask;

        public override async Task<BEResult> Execute(EmptyContainerTask data)
        {
            // The caller-built EmptyContainerRequest is attached as it is, so everything inside it
            // must be set before the task is queued. Only the envelope fields (coordinates,
            // formatted date, timezone, accuracy, provider) are filled here, from the task's
            // inherited TaskDefinition members.
            var request = new SendEmptyContainer()
            {
                BeEmptyContainerRequest = data.EmptyContainerRequest,
                Latitude = data.Latitude,
                Longitude = data.Longitude,
                PDate = data.FormattedDate,
                Timezone = data.Timezone, 
                VAccuracy = data.Accuracy,
                VProvider = data.LocationProvider
            };
            return await _movesClient.SendEmptyContainerAsync(request);
        }
    }
}
