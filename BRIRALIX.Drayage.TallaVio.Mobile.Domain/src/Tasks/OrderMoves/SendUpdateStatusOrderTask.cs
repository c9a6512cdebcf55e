/*
 * Sends an order status update and copies the server's verdict onto the locally stored move. The
 * runner posts the task's BEOrder with coordinates, accuracy and provider, then maps IsCorrect to
 * status 1 or 2. That status is written into one of four event flags, chosen by the order's
 * origin/destination and arrive/depart indicators.
 */
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.Tasks.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using System.Threading.Tasks;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.BackgroundTasks;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Move;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices.REST.Clients.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices.REST;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Domain.Tasks.OrderMoves
{
    public class SendUpdateStatusOrderTask : TaskDefinition
    {
        /// <summary>
        /// The value is UpdateStateOrderTask, the same value the runner's Type below is set to.
        /// </summary>
        public override TaskType TaskType { get; protected set; } = TaskType.UpdateStateOrderTask;
        public BEOrder Order { get; set; }
    }

    public class SendUpdateStatusOrderTaskRunner : BackgroundTask<SendUpdateStatusOrderTask, BEResult>
    {
        private readonly IMovesClient _movesClient;
        private readonly IReadMove _readMove;

        public override TaskType Type { get; protected set; } = TaskType.UpdateStateOrderTask;
        
        public SendUpdateStatusOrderTaskRunner(IMovesClient movesClient, IReadMove readMove)
        {
            _movesClient = movesClient;
            _readMove = readMove;
        }


        public override async Task<BEResult> Execute(SendUpdateStatusOrderTask data)
        {
            // No date or timezone is added here; any timing the server needs must already be
            // inside Order.
            var request = new UpdateStatusRequest()
            {
                Order = data.Order,
                Latitude = data.Latitude,
                Longitude = data.Longitude,
                VAccuracy = data.Accuracy,
                VProvider = data.LocationProvider
            };
            var responseUpdateStatus = await _movesClient.SendTheUpdatedStatusForAnOrderAsync(request);

            // 1 means IsCorrect was true and 2 means it was not; the initial 0 is always
            // overwritten.
            var status = 0;
            if (responseUpdateStatus.IsCorrect)
            {
                status = 1;
            }
            else
            {
                status = 2;
            }

            // The lookup uses the inherited ExternalMoveId. A missing move skips the local update,
            // but the response is still returned.
            var move = _readMove.GetMoveById(data.ExternalMoveId);
            if (move != null)
            {
                // Same mapping as the arrival/departure runner: O or D selects origin or
                // destination, and A or D selects arrival or departure. For example, O with D on
                // success sets StatusEventOD to 1. Unmatched values leave all flags unchanged.
                switch (data.Order.OriginDestinationIndicator)
                {
                    case "O":
                        switch (data.Order.ArriveDepartIndicator)
                        {
                            case "A":
                                move.StatusEventOA = status;
                                break;
                            case "D":
                                move.StatusEventOD = status;
                                break;
                        }

                        break;
                    case "D":
                        switch (data.Order.ArriveDepartIndicator)
                        {
                            case "A":
                                move.StatusEventDA = status;
                                break;
                            case "D":
                                move.StatusEventDD = status;
                                break;
                        }

                        break;
                }

                _readMove.UpdateMove(move);
            }

            return responseUpdateStatus;
        }
    }
}
