/*
 * Background runner that asks the imaging service for the scanned-document status list of a move.
 * It takes its key from the definition and returns the client's task directly.
 */
using System.Threading.Tasks;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.Tasks.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.BackgroundTasks;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices.REST.Clients.Abstract;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Domain.Tasks.Documents
{
    public class RequiredDocumentsTaskRunner : BackgroundTask<RequiredDocumentTask, BEScanStatusList>
    {
        private readonly IImagingClient _serviceClient;

        public override TaskType Type => TaskType.RequiredDocument;

        public RequiredDocumentsTaskRunner(IImagingClient serviceClient)
        {
            _serviceClient = serviceClient;
        }


        public override Task<BEScanStatusList> Execute(RequiredDocumentTask data)
        {
            // The key passed here is the ExternalMoveId inherited from TaskDefinition; the MoveId
            // declared on RequiredDocumentTask is not read.
            return _serviceClient.GetScannedDocumentStatusAsync(data.ExternalMoveId);
        }
    }
}
