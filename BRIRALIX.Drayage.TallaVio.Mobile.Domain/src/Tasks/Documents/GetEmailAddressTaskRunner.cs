/*
 * Background runner that asks the imaging service for a facility's email list and returns that
 * list as BEEmailAddressList. The facility id is its only input.
 */
using System.Threading.Tasks;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.Tasks.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.BackgroundTasks;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices.REST.Clients.Abstract;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Domain.Tasks.Documents
{
    public class GetEmailAddressTaskRunner : BackgroundTask<GetEmailAddressTask, BEEmailAddressList>
    {
        private readonly IImagingClient _client;

        public GetEmailAddressTaskRunner(IImagingClient client)
        {
            _client = client;
        }

        public override TaskType Type => TaskType.GetEmailAddress;

        public override Task<BEEmailAddressList> Execute(GetEmailAddressTask data)
        {
            // The facility id is passed without checks, so an empty or null id goes to the service
            // and the service decides the outcome.
            return _client.GetEmailAddressListAtFacilityAsync(data.facilityID);
        }
    }
}
