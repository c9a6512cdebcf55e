/*
 * Sends scanned documents and merged PDFs for a move and fetches document type lists, each by
 * forwarding its arguments to the mobile web service client. Every call runs through the base
 * class's ExecuteServiceOperation.
 */
using System.Threading.Tasks;
using BRIRALIX.Drayage.TallaVio.Mobile.Domain.Services.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Domain.Services
{
    public class SendDocumentService : DomainServiceBase, ISendDocumentService
    {
        private readonly IWSMobileServiceClient _client;

        public SendDocumentService(IWSMobileServiceClient client)
        {
            _client = client;
        }
        public async Task<BEResult> SendDigitalizedDocument(string username, string password, string externalMoveId, string docType, byte[] content, string pageNumber, string fileFormat, double latitude, double longitude, string vAccuracy, string vProvider)
            {
                return await ExecuteServiceOperation(async () =>
                {
                    // Uploads go through the client's SendDigitalizedDocumentForIosAsync. The
                    // content bytes, page number and file format travel with the move's external
                    // id and document type.
                    return await _client.SendDigitalizedDocumentForIosAsync(username, password, externalMoveId, docType, content, pageNumber, fileFormat, latitude, longitude, vAccuracy, vProvider);
                });
            }

            

        public async Task<BEDocumentTypeList> GetDocumentType()
        {
            return await ExecuteServiceOperation(async () =>
            {
                // Asks for document types with no move argument. GetRequiredDocuments, by
                // contrast, asks only for the types tied to one move id.
                return await _client.GetDocumentTypesAsync();
            });
        }

        public async Task<BEDocumentTypeList> GetRequiredDocuments(string moveId)
        {
            return await ExecuteServiceOperation(async () =>
            {
                return await _client.GetRequiredDocumentsAsync(moveId);
            });
        }

        public async Task<BEResult> SendMergedPDFToCMAsync(string username, string docType, string moveId, string source, double latitude, double longitude, string vAccuracy, string vProvider)
        {
            return await ExecuteServiceOperation(async () =>
            {
                // Takes no password, unlike the other sends here. The username, document type,
                // move id and source go with the position and the location accuracy and provider.
                return await _client.SendMergedPDFToCMAsync(username, docType, moveId, source, latitude, longitude, vAccuracy, vProvider);
            });
        }
    }
}
