/*
 * Background task runner that handles GetDeliveryReceiptTask. It fetches the delivery receipt
 * document for the task's work order number through the imaging client.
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
    /// Task to get delivery receipt
    /// </summary>
    public class GetDeliveryReceiptTaskRunner : BackgroundTask<GetDeliveryReceiptTask, BEDocument>
    {
        private readonly IImagingClient _serviceClient;

        public GetDeliveryReceiptTaskRunner(IImagingClient serviceClient)
        {
            _serviceClient = serviceClient;
        }

        /// <summary>
        /// Returns the same TaskType value that GetDeliveryReceiptTask declares.
        /// </summary>
        public override TaskType Type => TaskType.GetDeliveryReceipt;

        public override Task<BEDocument> Execute(GetDeliveryReceiptTask data)
        {
            // Returns the client's task without awaiting it, so its result or any fault goes
            // straight to the caller. A null data argument throws a NullReferenceException here,
            // before any request is made.
            return _serviceClient.GetDeliveryReceiptAsync(data.workOrderNo);
        }
    }
}
