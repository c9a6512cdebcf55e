/*
 * Background task runner that handles GetWorkOrderDocumentTask. It asks the imaging client for the
 * list of scanned documents attached to the task's work order number and returns that list as a
 * BEWorkOrderDocumentList.
 */
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.Tasks.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.BackgroundTasks;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices.REST.Clients.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices.REST.Requests;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Domain.Tasks.Documents
{
    using System.Threading.Tasks;

    public class GetWorkOrderDocumentTaskRunner: BackgroundTask<GetWorkOrderDocumentTask,BEWorkOrderDocumentList>
    {
        private readonly IImagingClient _serviceClient;

        /// <summary>
        /// Constructor for <see cref="GetWorkOrderDocumentTaskRunner"/>
        /// </summary>
        public GetWorkOrderDocumentTaskRunner(IImagingClient serviceClient)
        {
            _serviceClient = serviceClient;
        }

        /// <summary>
        /// Returns the same TaskType value that GetWorkOrderDocumentTask declares.
        /// </summary>
        public override TaskType Type => TaskType.GetWorkOrderDocument;

        public override Task<BEWorkOrderDocumentList> Execute(GetWorkOrderDocumentTask data)
        {
            // Returns the client's task unawaited, so any fault surfaces to the awaiting caller. A
            // null data argument throws before any call is made.
            return _serviceClient.GetScannedDocumentListAsync(data.workOrderNo);
        }
    }
}
