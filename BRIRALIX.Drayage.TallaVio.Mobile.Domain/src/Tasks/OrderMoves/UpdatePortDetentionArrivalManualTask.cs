/*
 * Manual counterpart of the automatic port-detention arrival runner. It posts the arrival through
 * UpdatePortDetentionArrivalManualAsync and stores the outcome in StatusEventOAI_Manual or
 * StatusEventDAI_Manual, so manual and automatic reports keep separate flags on the same move.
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
    public class UpdatePortDetentionArrivalManualTask : TaskDefinition
    {
        public override TaskType TaskType { get; protected set; } = TaskType.UpdatePortDetentionArrivalManualTask;
        public BEArrivalDeparture ArrivalDeparture { get; set; }
    }
    public class UpdatePortDetentionArrivalManualTaskRunner : BackgroundTask<UpdatePortDetentionArrivalManualTask, BEResult>
    {
        private readonly IMovesClient _movesClient;
        private readonly IReadMove _readMove;

        public override TaskType Type { get; protected set; } = TaskType.UpdatePortDetentionArrivalManualTask;

        public UpdatePortDetentionArrivalManualTaskRunner(IMovesClient movesClient, IReadMove readMove)
        {
            _movesClient = movesClient;
            _readMove = readMove;
        }

        public override async Task<BEResult> Execute(UpdatePortDetentionArrivalManualTask data)
        {
            // Carries the prebuilt BEArrivalDeparture with coordinates, accuracy and provider;
            // this runner adds no date or timezone.
            var request = new ArrivalDepartureRequest()
            {
                BeArrivalDeparture = data.ArrivalDeparture,
                Latitude = data.Latitude,
                Longitude = data.Longitude,
                VAccuracy = data.Accuracy,
                VProvider = data.LocationProvider
            };

            var response = await _movesClient.UpdatePortDetentionArrivalManualAsync(request);

            // Ends as 1 when IsCorrect is true and as 2 for any other reply; for example, a
            // rejected destination arrival sets StatusEventDAI_Manual to 2.
            var status = 0;
            if (response.IsCorrect)
            {
                status = 1;
            }
            else
            {
                status = 2;
            }

            // If no move has this ExternalMoveId, no flag is written, but the response is still
            // returned.
            var move = _readMove.GetMoveById(data.ExternalMoveId);
            if (move != null)
            {
                // Only "A" events update a flag. Departures and unknown indicators fall through,
                // though UpdateMove still runs for the found move.
                switch (data.ArrivalDeparture.OriginDestinationIndicator)
                {
                    case "O":
                        if (data.ArrivalDeparture.ArriveDepartIndicator == "A")
                        {
                            move.StatusEventOAI_Manual = status;
                        }
                        break;
                    case "D":
                        if (data.ArrivalDeparture.ArriveDepartIndicator == "A")
                        {
                            move.StatusEventDAI_Manual = status;
                        }
                        break;
                }

                _readMove.UpdateMove(move);
            }

            return response;
        }
    }

}
