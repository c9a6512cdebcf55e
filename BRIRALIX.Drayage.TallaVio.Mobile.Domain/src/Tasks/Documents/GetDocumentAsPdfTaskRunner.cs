/*
 * Background task runner that handles GetDocumentAsPdfTask. It asks the imaging client for the
 * document matching the task's content key, in PDF form, and returns the client's BEDocument
 * result.
 */
using System.Threading.Tasks;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.Tasks.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.BackgroundTasks;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices.REST.Clients.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices.REST.Requests;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Domain.Tasks.Documents
{
    /// <summary>
    /// Task to get document as PDF 
    /// </summary>
    public class GetDocumentAsPdfTaskRunner : BackgroundTask<GetDocumentAsPdfTask, BEDocument>
    {
        private readonly IImagingClient _serviceClient;

        public GetDocumentAsPdfTaskRunner(IImagingClient serviceClient)
        {
            _serviceClient = serviceClient;
        }

        /// <summary>
        /// Returns the same TaskType value that GetDocumentAsPdfTask declares.
        /// </summary>
        public override TaskType Type => TaskType.GetDocumentAsPdf;

        public override Task<BEDocument> Execute(GetDocumentAsPdfTask data)
        {
            // Returns the client's task unawaited, so faults surface to whoever awaits it, and a
            // null data argument throws here.
            return _serviceClient.GetDocumentAsPdfAsync(data.contentKey);
        }


    }
}
