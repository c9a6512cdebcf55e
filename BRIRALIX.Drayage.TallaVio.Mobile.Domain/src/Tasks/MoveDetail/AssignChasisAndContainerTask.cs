/*
 * Background runner that sends the chassis and container assignment to the moves service. It wraps
 * the additional-information object and the base location and time in a SendRailBillingRequest.
 * Unlike most runners here, it awaits the call inside an async method.
 */
using System.Threading.Tasks;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.Tasks.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.BackgroundTasks;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices.REST;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices.REST.Clients.Abstract;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Domain.Tasks.MoveDetail
{
    public class AssignChasisAndContainerTask: BackgroundTask<AssignChasisAndContainer, BEResult>
    {
        private readonly IMovesClient _movesClient;

        public AssignChasisAndContainerTask(IMovesClient movesClient)
        {
            _movesClient = movesClient;
        }

        public override TaskType Type => TaskType.AssignChasisAndContainerTask;

        public override async Task<BEResult> Execute(AssignChasisAndContainer data)
        {
            // The information object is passed through as given, and the base fields are renamed:
            // FormattedDate becomes PDate, Accuracy becomes VAccuracy and LocationProvider becomes
            // VProvider.
            var requests = new SendRailBillingRequest
            {
                BeAdditionalInformation = data.AdditionalInformation,
                Latitude = data.Latitude,
                Longitude = data.Longitude,
                PDate = data.FormattedDate,
                Timezone = data.Timezone,
                VAccuracy = data.Accuracy,
                VProvider = data.LocationProvider
            };
            // Because the method is async, an exception from the client is stored in the task this
            // method returns instead of being thrown when Execute is called.
            return await _movesClient.SendRailBillingAsync(requests);
        }
    }
}
