/*
 * Background runner that wraps a delete-email task's id array in a delete request for the imaging
 * service and returns that call's task. Its Type is DeleteEmailAddress, the same kind that
 * DeleteEmailAddressTask reports.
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
    public class DeleteEmailAddressTaskRunner : BackgroundTask<DeleteEmailAddressTask, BEResult>
    {
        private readonly IImagingClient _client;

        public DeleteEmailAddressTaskRunner(IImagingClient client)
        {
            _client = client;
        }

        public override TaskType Type => TaskType.DeleteEmailAddress;

        public override Task<BEResult> Execute(DeleteEmailAddressTask data)
        {
            // The id array is handed over as is; nothing here filters duplicates or rejects a null
            // or empty array.
            var request = new DeleteFacilityEmailIdRequest
            {
                FacilityEmailIdList = data.facilityEmailIds
            };

            // Not awaited, so errors from the service call surface only where the returned task is
            // awaited.
            return _client.DeleteEmailAddressesAtFacilityAsync(request);
        }
    }
}
