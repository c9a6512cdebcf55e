/*
 * Holds two runners that post arrival/departure events to the moves client.
 * SendAdDateTimeOrderTaskRunner works on a Move and stamps its ArrivalDeparture with the device's
 * local date, time and the move's timezone before sending. SendArrivalDepartureTaskRunner sends a
 * prebuilt BEArrivalDeparture from a SendArrivalDepartureTask. It then records the outcome on the
 * locally stored move through IReadMove, so the per-event status flags show whether the server
 * accepted the event.
 */
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.Tasks.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.BackgroundTasks;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices.REST;
using System.Threading.Tasks;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Move;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices.REST.Clients.Abstract;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Domain.Tasks.OrderMoves
{
    public class SendArrivalDepartureTask : TaskDefinition
    {
        public override TaskType TaskType { get; protected set; } = TaskType.SendArrivalDepartureTask;
        public BEArrivalDeparture ArrivalDeparture { get; set; }
    }

    public class SendAdDateTimeOrderTaskRunner : BackgroundTask<Move, BEResult>
    {
        private readonly IMovesClient _serviceClient;

        public SendAdDateTimeOrderTaskRunner(IMovesClient serviceClient)
        {
            _serviceClient = serviceClient;
        }

        public override TaskType Type => TaskType.SendAdDateTimeOrderTask;

        public override Task<BEResult> Execute(Move data)
        {
            // Modifies the Move's ArrivalDeparture in place, so the caller's object keeps these
            // stamps. The date is eight digits of year, month and day, and the time is a 24-hour
            // clock reading such as 14:07:09, both taken from the device's local clock.
            data.ArrivalDeparture.ActivityDate = System.DateTime.Now.ToString("yyyyMMdd");
            data.ArrivalDeparture.ActivityTime = System.DateTime.Now.ToString("HH:mm:ss");
            data.ArrivalDeparture.ActivityTimeZone = data.Timezone;

            // Only coordinates, accuracy and provider accompany the event; the date and timezone
            // travel inside ArrivalDeparture.
            var request = new ArrivalDepartureRequest()
            {
                BeArrivalDeparture = data.ArrivalDeparture,
                Latitude = data.Latitude,
                Longitude = data.Longitude,
                VAccuracy = data.Accuracy,
                VProvider = data.LocationProvider
            };

            return _serviceClient.SendTheArrivalDepartureAsync(request);
        }
    }

    public class SendArrivalDepartureTaskRunner : BackgroundTask<SendArrivalDepartureTask, BEResult>
    {
        private readonly IMovesClient _movesClient;
        private readonly IReadMove _readMove;

        public override TaskType Type { get; protected set; } = TaskType.SendArrivalDepartureTask;

        public SendArrivalDepartureTaskRunner(IMovesClient movesClient, IReadMove readMove)
        {
            _movesClient = movesClient;
            _readMove = readMove;
        }

        public override async Task<BEResult> Execute(SendArrivalDepartureTask data)
        {
            var request = new ArrivalDepartureRequest()
            {
                BeArrivalDeparture = data.ArrivalDeparture,
                Latitude = data.Latitude,
                Longitude = data.Longitude,
                VAccuracy = data.Accuracy,
                VProvider = data.LocationProvider
            };
            var response = await _movesClient.SendTheArrivalDepartureAsync(request);

            // Starts at 0 but ends as 1 when the server reports IsCorrect and as 2 otherwise. The
            // local move is touched only after the server call has finished.
            var status = 0;
            if (response.IsCorrect)
            {
                status = 1;
            }
            else
            {
                status = 2;
            }

            // If no local move matches ExternalMoveId, nothing is stored, but the server response
            // is still returned.
            var move = _readMove.GetMoveById(data.ExternalMoveId);
            if (move != null)
            {

                // The indicator pair picks the field: O+A sets StatusEventOA, O+D StatusEventOD,
                // D+A StatusEventDA and D+D StatusEventDD. For example, a failed D/A event sets
                // StatusEventDA to 2. Matching is exact and case-sensitive, so any other value
                // changes no flag.
                switch (data.ArrivalDeparture.OriginDestinationIndicator)
                {
                    case "O":
                        switch (data.ArrivalDeparture.ArriveDepartIndicator)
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
                        switch (data.ArrivalDeparture.ArriveDepartIndicator)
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

                // Runs for every move that was found, even when no flag changed.
                _readMove.UpdateMove(move);
            }

            return response;
        }
    }
}
