/*
 * Defines the stop-move task and its runner. The runner sends the external move id, the optional
 * numeric MoveId, the formatted date (in Fecha), coordinates, accuracy, provider and timezone in
 * one StopMoveRequest, and returns the client's BEResult.
 */
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.Tasks.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.BackgroundTasks;
using System.Threading.Tasks;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices.REST.Clients.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices.REST;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Domain.Tasks.OrderMoves
{
    public class StopMoveTask : TaskDefinition
    {
        public override TaskType TaskType { get; protected set; } = TaskType.StopMoveTask;
        /// <summary>
        /// Nullable, and copied into the request unchanged, including when it is null.
        /// </summary>
        public int? MoveId { get; set; }
    }

    public class StopMoveTaskRunner : BackgroundTask<StopMoveTask, BEResult>
    {
        private readonly IMovesClient _movesClient;

        public override TaskType Type { get; protected set; } = TaskType.StopMoveTask;

        public StopMoveTaskRunner(IMovesClient movesClient)
        {
            _movesClient = movesClient;
        }

        public override Task<BEResult> Execute(StopMoveTask data)
        {
            var request = new StopMoveRequest()
            {
                ExternalMoveId = data.ExternalMoveId,
                MoveId = data.MoveId,
                Fecha = data.FormattedDate,
                Latitude = data.Latitude,
                Longitude = data.Longitude,
                VAccuracy = data.Accuracy,
                VProvider = data.LocationProvider,
                Timezone = data.Timezone
            };
            // Returned without awaiting; this runner changes no local move state.
            return _movesClient.StopMoveAsync(request);
        }
    }
}
