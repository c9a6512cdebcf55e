/*
 * Background runner that builds a merge-PDF request from the definition's source, document type,
 * move id and location, and then sends it through the imaging client. The request fields come from
 * the SendPDFDocumentTask passed in, and the service call's task is returned as is.
 */
using System.Threading.Tasks;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.Tasks.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.BackgroundTasks;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices.REST;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices.REST.Clients.Abstract;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Domain.Tasks.Documents
{
    public class SendPDFDocumentTaskRunner : BackgroundTask<SendPDFDocumentTask, BEResult>
    {
        /// <summary>
        /// Public constant that other code can read as a source label.
        /// </summary>
        public const string Source = "Mobile";
        private readonly IImagingClient _client;

        public SendPDFDocumentTaskRunner(IImagingClient client)
        {
            _client = client;
        }

        public override TaskType Type => TaskType.SendPDFDocument;

        public override Task<BEResult> Execute(SendPDFDocumentTask data)
        {
            // The request's MoveId is filled from the inherited ExternalMoveId, and Source comes
            // from the definition, not from the constant above. Accuracy and LocationProvider are
            // renamed to VAccuracy and VProvider.
            var request =  new SendMergePDFRequest { Source = data.Source,
                DocType = data.DocType, 
                MoveId = data.ExternalMoveId,
                Longitude = data.Longitude,
                Latitude = data.Latitude,
                VAccuracy = data.Accuracy,
                VProvider = data.LocationProvider
            };

            // Returned without awaiting, so service errors reach the caller through the task.
            return _client.SendMergedPDFToCMAsync(request);
        }

        
    }
}
