/*
 * Background task runner that handles KeyStoneTask. It copies the five fields of the task into a
 * SendToKeyStonePrintRequest and sends that request through the imaging client, which returns a
 * BEResult. The logger and the imaging client are both supplied through the constructor.
 */
using System.Threading.Tasks;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.Tasks.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.BackgroundTasks;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices.REST.Clients.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices.REST.Requests;
using TELDEVIA.Xamarin.Forms.Logging.Abstract;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Domain.Tasks.Documents
{
    using System;
    using BRIRALIX.Drayage.TallaVio.Mobile.Common;

    public class KeyStoneTaskRunner : BackgroundTask<KeyStoneTask, BEResult>
    {
        private readonly ILogger _logger;
        private readonly IImagingClient _imagingClient;

        /// <summary>
        /// Unlike the other runners, this is an auto-property with a protected setter initialized
        /// to SendToKeyStonePrint, so a subclass can reassign it.
        /// </summary>
        public override TaskType Type { get; protected set; } = TaskType.SendToKeyStonePrint;

        public KeyStoneTaskRunner(ILogger logger, IImagingClient imagingClient)
        {
            _logger = logger;
            _imagingClient = imagingClient;
        }

        /// <summary>
        /// Do the task logic.
        /// </summary>
        public override Task<BEResult> Execute(KeyStoneTask data)
        {
            // Each field is copied one to one, with no checks, so null or empty strings reach the
            // request unchanged. A null data argument throws a NullReferenceException here.
            var req = new SendToKeyStonePrintRequest
            {
                DriverTerminalId = data.DriverTerminalId,
                UnitNo = data.UnitNo,
                WorkOrderNo = data.WorkOrderNo,
                Action = data.Action,
                DocumentType = data.DocumentType,
            };

            // Returns the client's task unawaited, so its result or fault goes to the caller.
            return _imagingClient.SendToKeyStonePrintAsync(req);
        }
    }
}
