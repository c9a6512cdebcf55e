/*
 * Reports an automatically detected port-detention arrival to the moves client and records the
 * result on the local move. Only arrivals are tracked: the result goes into StatusEventOAI_Auto or
 * StatusEventDAI_Auto, depending on whether the event is at the origin or the destination.
 */
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.Tasks.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.BackgroundTasks;
using System.Threading.Tasks;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Move;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices.REST.Clients.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices.REST;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Domain.Tasks.OrderMoves
{
    public class UpdatePortDetentionArrivalAutoTask : TaskDefinition
    {
        public override TaskType TaskType { get; protected set; } = TaskType.UpdatePortDetentionArrivalAutoTask;
        public BEArrivalDeparture ArrivalDeparture { get; set; }
    }

    public class UpdatePortDetentionArrivalAutoTaskRunner : BackgroundTask<UpdatePortDetentionArrivalAutoTask, BEResult>
    {
        private readonly IMovesClient _movesClient;
        private readonly IReadMove _readMove;

        public override TaskType Type { get; protected set; } = TaskType.UpdatePortDetentionArrivalAutoTask;

        public UpdatePortDetentionArrivalAutoTaskRunner(IMovesClient movesClient, IReadMove readMove)
        {
            _movesClient = movesClient;
            _readMove = readMove;
        }

        public override async Task<BEResult> Execute(UpdatePortDetentionArrivalAutoTask data)
        {
            // Same envelope as an ordinary arrival/departure request, with no date or timezone
            // added, but it is sent through UpdatePortDetentionArrivalAutoAsync.
            var request = new ArrivalDepartureRequest()
            {
                BeArrivalDeparture = data.ArrivalDeparture,
                Latitude = data.Latitude,
                Longitude = data.Longitude,
                VAccuracy = data.Accuracy,
                VProvider = data.LocationProvider
            };
            var response = await _movesClient.UpdatePortDetentionArrivalAutoAsync(request);

            // Becomes 1 when IsCorrect is true and 2 otherwise.
            var status = 0;
            if (response.IsCorrect)
            {
                status = 1;
            }
            else
            {
                status = 2;
            }

            // A missing local move only skips the bookkeeping; the server response is still
            // returned.
            var move = _readMove.GetMoveById(data.ExternalMoveId);
            if (move != null)
            {
                // An ArriveDepartIndicator other than "A" sets no flag; for example, a "D" event
                // at the origin leaves StatusEventOAI_Auto unchanged, yet the move is still saved
                // below. Origin/destination values other than "O" or "D" likewise match nothing.
                switch (data.ArrivalDeparture.OriginDestinationIndicator)
                {
                    case "O":
                        if (data.ArrivalDeparture.ArriveDepartIndicator == "A")
                        {
                            move.StatusEventOAI_Auto = status;
                        }
                        break;
                    case "D":
                        if (data.ArrivalDeparture.ArriveDepartIndicator == "A")
                        {
                            move.StatusEventDAI_Auto = status;
                        }
                        break;
                }

                _readMove.UpdateMove(move);
            }

            return response;
        }
    }
}
