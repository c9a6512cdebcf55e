/*
 * Background runner that turns an add-email task into an imaging-service request and hands back
 * the service call's task. Its Type matches the TaskType of AddEmailAddressTask, which is how a
 * definition and this runner share one task kind.
 */
using System.Threading.Tasks;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.Tasks.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.BackgroundTasks;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices.REST;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices.REST.Clients.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices.REST.Requests;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Domain.Tasks.Documents
{
    public class AddEmailAddressTaskRunner : BackgroundTask<AddEmailAddressTask, BEResult>
    {
        private readonly IImagingClient _client;

        public AddEmailAddressTaskRunner(IImagingClient client)
        {
            _client = client;
        }

        public override TaskType Type => TaskType.AddEmailAddress;

        public override Task<BEResult> Execute(AddEmailAddressTask data)
        {
            // Each field is copied straight across with no checks, so a null facility code or a
            // null or empty emailIDs array goes into the request unchanged.
            var request = new AddFacilityEmailIdRequest
            {
                FacilityCode = data.facilityCode,
                FacilityName = data.facilityName,
                Emails = data.emailIDs
            };

            // The client task is returned without being awaited, so any fault or cancellation
            // reaches whoever awaits Execute, not this method.
            return _client.AddEmailAddressesAtFacilityAsync(request);
        }
    }
}
