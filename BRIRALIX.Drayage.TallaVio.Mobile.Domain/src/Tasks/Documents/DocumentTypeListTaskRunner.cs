/*
 * Background runner that fetches document types from the imaging service, passing the definition's
 * isROUser flag. It adds no mapping or checks, and it returns the client's task directly.
 */
using System.Threading.Tasks;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.Tasks.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.BackgroundTasks;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices.REST.Clients.Abstract;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Domain.Tasks.Documents
{
    public class DocumentTypeListTaskRunner : BackgroundTask<DocumentTypeList, BEDocumentTypeList>
    {
        private readonly IImagingClient _serviceClient;

        public override TaskType Type => TaskType.DocumentTypeList;

        public DocumentTypeListTaskRunner(IImagingClient serviceClient)
        {
            _serviceClient = serviceClient;
        }


        public override Task<BEDocumentTypeList> Execute(DocumentTypeList data)
        {
            // The flag is the only value taken from the definition, so the base definition's
            // location and time fields play no part in this call.
            return _serviceClient.GetDocumentTypesAsync(data.isROUser);
        }
    }
}
