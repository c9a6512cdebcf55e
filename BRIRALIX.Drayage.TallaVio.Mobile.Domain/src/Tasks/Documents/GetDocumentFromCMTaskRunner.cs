/*
 * Background task runner that handles GetDocumentFromCMTask. It passes the task's content key to
 * the imaging client and returns the BEDocument that the client produces.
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
    /// Task to get document from CM
    /// </summary>
    public class GetDocumentFromCMTaskRunner : BackgroundTask<GetDocumentFromCMTask,BEDocument>
    {
        /// <summary>
        /// Injected through the constructor; Execute uses it for every request.
        /// </summary>
        private readonly IImagingClient _serviceClient;

        public GetDocumentFromCMTaskRunner(IImagingClient serviceClient)
        {
            _serviceClient = serviceClient;
        }

        /// <summary>
        /// Type of task that currently implements.
        /// </summary>
        public override TaskType Type => TaskType.GetDocumentFromCM;

        /// <summary>
        /// Execute the task
        /// </summary>
        public override Task<BEDocument> Execute(GetDocumentFromCMTask data)
        {
            // The content key is forwarded unchanged, with no validation of null or empty keys.
            // The client's task is returned without awaiting, so its result or exception goes
            // directly to the caller.
            return _serviceClient.GetDocumentFromCMAsync(data.contentKey);
        }
    }
}
