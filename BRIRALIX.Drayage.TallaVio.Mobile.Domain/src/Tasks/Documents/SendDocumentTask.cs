/*
 * Background runner that packs a scanned page and the device's location data into a
 * digitized-document request and sends it to the imaging service. It copies fields from the
 * SendDocument definition and from its TaskDefinition base, then returns the upload task without
 * awaiting it.
 */
using System.Threading.Tasks;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.Tasks.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.BackgroundTasks;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices.REST;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices.REST.Clients.Abstract;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Domain.Tasks.Documents
{
    public class SendDocumentTask : BackgroundTask<SendDocument, BEResult>
    {
        private readonly IImagingClient _client;

        public SendDocumentTask(IImagingClient client)
        {
            _client = client;
        }

        public override TaskType Type => TaskType.SendDocument;

        public override Task<BEResult> Execute(SendDocument data)
        {
            // Base fields are renamed on the way: Accuracy becomes VAccuracy and LocationProvider
            // becomes VProvider. The page bytes go in as they are, with no size or format check
            // here.
            var request =  new SendDigitalizeDocumentRequest {ExternalMoveId = data.ExternalMoveId,
                Content = data.Content,
                DocType = data.DocType,
                FileFormat = data.FileFormat,
                PageNumber = data.PageNumber,
                Latitude = data.Latitude,
                Longitude = data.Longitude,
                VAccuracy = data.Accuracy,
                VProvider = data.LocationProvider 
            };

            // Upload failures show up only when the caller awaits the returned task.
            return _client.SendDigitalizedDocumentAsync(request);
        }
        
    }
}
