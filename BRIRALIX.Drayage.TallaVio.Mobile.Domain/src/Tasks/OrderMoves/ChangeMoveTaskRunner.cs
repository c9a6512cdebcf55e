/*
 * Sends the start, stop or finish of a move to the moves client, choosing the call by the task's
 * ActivityCode, and keeps a peel pile cache in step with it. After a successful start it fetches
 * and stores peel pile details for qualifying moves, and after a successful stop or finish it
 * deletes the cached details. Result 0 counts as success. The move reader and peel pile repository
 * are static fields, so every instance uses whichever values the most recent constructor set.
 */
namespace BRIRALIX.Drayage.TallaVio.Mobile.Domain.Tasks.OrderMoves
{
    #region using sentences

    using System.Threading.Tasks;
    using Entity;
    using Entity.Tasks.Abstract;
    using Infrastructure.BackgroundTasks;
    using Infrastructure.Move;
    using Infrastructure.Persistence.NoSQL.Abstract;
    using Infrastructure.WebServices.REST;
    using Infrastructure.WebServices.REST.Clients.Abstract;

    #endregion using sentences

    public class ChangeMoveTaskRunner : BackgroundTask<ChangeMoveTask, BEResult>
    {
        private readonly IMovesClient _serviceClient;
        /// <summary>
        /// Static and reassigned by each constructor, so a new runner replaces these references for
        /// all existing instances.
        /// </summary>
        public static IReadMove _readMove;
        public static IPeelPileRepository _peelPileRepository;



        public ChangeMoveTaskRunner(IMovesClient serviceClient, IReadMove readMove, IPeelPileRepository peelPileRepository)
        {
            _serviceClient = serviceClient;
            _readMove = readMove;
            _peelPileRepository = peelPileRepository;
        }

        public override TaskType Type => TaskType.ChangeMoveTask;

        public override async Task<BEResult> Execute(ChangeMoveTask data)
        {
            // Stays null when ActivityCode is not STARTBM, STOPBM or FINBM, so an unknown code
            // returns null to the caller.
            BEResult result = null;
            switch (data.ActivityCode)
            {
                case "STARTBM":
                    // The start request carries only the external move id. Each request type names
                    // the same task values differently, for example Date, Fecha and PFecha.
                    var requestStartAsync = new StartMoveRequest
                    {
                        ExternalMoveId = data.ExternalMoveId,
                        Date = data.FormattedDate,
                        Latitude = data.Latitude,
                        Longitude = data.Longitude,
                        VAccuracy = data.Accuracy,
                        VProvider = data.LocationProvider,
                        Timezone = data.Timezone
                    };
                    result = await _serviceClient.StartMoveAsync(requestStartAsync);
                    if (result.Result == 0)
                    {
                     // The peel pile data is stored before Execute returns. A failed fetch
                     // leaves the cache as it was and does not change the start result.
                     try
                     {
                         await GetPeelPileDetails(data);
                     }
                     catch
                     {
                     }
                    }
                    break;
                case "STOPBM":
                    var requestStopAsync = new StopMoveRequest
                    {
                        MoveId = data.MoveId,
                        ExternalMoveId = data.ExternalMoveId,
                        Fecha = data.FormattedDate,
                        Latitude = data.Latitude,
                        Longitude = data.Longitude,
                        VAccuracy = data.Accuracy,
                        VProvider = data.LocationProvider,
                        Timezone = data.Timezone
                    };
                    result = await _serviceClient.StopMoveAsync(requestStopAsync);
                    if (result.Result == 0)
                    {
                        // A successful stop clears the peel pile cache that was filled at start.
                        RemovePeelPileDetailsFromRepository();
                    }
                    break;
                case "FINBM":
                    var requestFinishAsync = new FinishMoveRequest
                    {
                        PMoveId = data.MoveId,
                        PExternalMoveId = data.ExternalMoveId,
                        PFecha = data.FormattedDate,
                        Latitude = data.Latitude,
                        Longitude = data.Longitude,
                        VAccuracy = data.Accuracy,
                        VProvider = data.LocationProvider,
                        Timezone = data.Timezone
                    };
                    result = await _serviceClient.FinishMoveAsync(requestFinishAsync);
                    if(result.Result == 0)
                    {
                        // A successful finish also clears the cache, so whichever of stop or
                        // finish succeeds removes it.
                        RemovePeelPileDetailsFromRepository();
                    }
                    break;
            }
            return result;
        }
        /// <summary>
        /// Fetches peel pile details only when every condition holds: the move is found by its
        /// external id with a matching id, it is not a retail move, its load type is "L" or "LD",
        /// CheckPeelPile is set, and both terminal and sales customer ids are non-null. For
        /// example, a move with load type "E" sends no request. The response replaces the cache
        /// only if its list is non-empty.
        /// </summary>
        public async Task GetPeelPileDetails(ChangeMoveTask data)
        {
            var currentMove = _readMove.GetMoveById(data.ExternalMoveId);
            if (currentMove != null && data.ExternalMoveId == currentMove.ExternalMoveId)
            {
                if (!currentMove.IsRetailMove)
                {
                    if (currentMove.LoadType == "L" || currentMove.LoadType == "LD")
                    {
                        if (currentMove.CheckPeelPile)
                        {
                            if (currentMove.TerminalId != null)
                            {
                                if (currentMove.SalesCustomerId != null)
                                {
                                    var responseGetPeelPile = await _serviceClient.GetPeelPileAsync(currentMove.TerminalId.ToString(), currentMove.SalesCustomerId.ToString());
                                    if (responseGetPeelPile != null && responseGetPeelPile.PeelPileList != null && responseGetPeelPile.PeelPileList.Count > 0)
                                    {
                                        var peelPileRepo = _peelPileRepository.GetPeelPileVesselDetails();
                                        peelPileRepo = responseGetPeelPile;
                                        _peelPileRepository.Update(peelPileRepo, true);
                                    }
                                }
                            }
                        }
                    }   
                }
            }
        }


        /// <summary>
        /// Deletes the cached entry by its VesselDetailsId, and only when the cache holds a
        /// non-empty list. Otherwise nothing is removed.
        /// </summary>
        public void RemovePeelPileDetailsFromRepository()
        {
            var peelPileRepo = _peelPileRepository.GetPeelPileVesselDetails();
            if (peelPileRepo != null && peelPileRepo.PeelPileList != null && peelPileRepo.PeelPileList.Count > 0)
            {
                _peelPileRepository.Delete(peelPileRepo.VesselDetailsId, false);
            }
        }


    }
}
