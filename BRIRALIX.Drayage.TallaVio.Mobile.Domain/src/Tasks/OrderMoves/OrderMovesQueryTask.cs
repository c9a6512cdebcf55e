/*
 * Refreshes the driver's move list from the web service as a background task and merges it into
 * the local move store. Execute fetches the plan and writes its settings into persistent storage.
 * It then calls CleanOldMovesAsyncOptimized, which replaces planned moves outright, refreshes
 * active and paused moves while keeping local and rail billing data, adds new moves, and checks
 * local-only moves with a status query to move them to history or delete them. Afterwards
 * tripped-move links are recomputed, the piece type/commodity and equipment size/type master lists
 * are downloaded when their dates change, and a peel pile lookup for the ongoing move is started.
 * Execute sets newUser before the merge reads it; removedMovesList gathers ids whose pending tasks
 * are removed at the end of each pass.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using TELDEVIA.Xamarin.Forms.Logging.Abstract;
using TELDEVIA.Xamarin.Forms.Persistence.NoSQL.Abstract;
using TELDEVIA.Xamarin.Forms.Persistence.Storage;
using BRIRALIX.Drayage.TallaVio.Mobile.Common;
using BRIRALIX.Drayage.TallaVio.Mobile.Common.Helpers;
using BRIRALIX.Drayage.TallaVio.Mobile.Common.Util;
using BRIRALIX.Drayage.TallaVio.Mobile.Domain.LocalServices;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.Constant;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.Tasks.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.AppseeService;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.BackgroundTasks;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Move;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Persistence.NoSQL.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.PubSubEvents;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices.REST.Clients.Abstract;
using Xamarin.Forms;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Domain.Tasks.OrderMoves
{
    /// <summary>
    /// Takes an OrderMove request and returns a BEResult; on success the returned value is the
    /// BEPlan from the server, so BEPlan is usable as a BEResult.
    /// </summary>
    public class OrderMovesQueryTask : BackgroundTask<OrderMove, BEResult>
    {
     
        private readonly IBePieceTypeCommoditiesRepository _bePieceTypeCommoditiesRepository;
        private readonly IBeEquipmentSizeTypesRepository _beEquipmentSizeTypesRepository;
        private readonly IBus _messageBus;
        /// <summary>
        /// Local move store that every merge step reads and writes.
        /// </summary>
        private readonly IReadMove _readMove;
        /// <summary>
        /// Source of the plan, move statuses, master lists and peel pile data.
        /// </summary>
        private readonly IMovesClient _serviceClient;
        private readonly IPersistentStorageManager _storageManager;
        private readonly IUserRepository _userRepository;
        /// <summary>
        /// Ids of moves deleted or moved to history during one merge pass; cleared at the start of
        /// each pass and handed to TaskManager at its end.
        /// </summary>
        private List<string> removedMovesList;
        /// <summary>
        /// Loaded in Execute before the merge runs; the merge stops early when it is null or has no
        /// driverId, and its decrypted driverId is compared with the server's UnitNumber.
        /// </summary>
        private BEUser newUser;
        private readonly ILogger _logger;
        private ISendRailBillingRepository _sendRailBillingRepository;
        /// <summary>
        /// Static, so all instances share this field and it holds the repository given to the most
        /// recently constructed task.
        /// </summary>
        public static IPeelPileRepository _peelPileRepository;

        /// <summary>
        /// Only stores the injected dependencies; no calls are made until Execute.
        /// </summary>
        public OrderMovesQueryTask(IMovesClient serviceClient, IPersistentStorageManager storageManager,
            IBus messageBus, IUserRepository userRepository, IReadMove readMove,
            IBePieceTypeCommoditiesRepository bePieceTypeCommoditiesRepository, ILogger logger,
            IBeEquipmentSizeTypesRepository beEquipmentSizeTypesRepository, ISendRailBillingRepository sendRailBillingRepository,
            IPeelPileRepository peelPileRepository)
        {
            _serviceClient = serviceClient;
            _storageManager = storageManager;
            _messageBus = messageBus;
            _userRepository = userRepository;
            _readMove = readMove;
            _bePieceTypeCommoditiesRepository = bePieceTypeCommoditiesRepository;
            _logger = logger;
            _sendRailBillingRepository = sendRailBillingRepository;
            _beEquipmentSizeTypesRepository = beEquipmentSizeTypesRepository;
            _peelPileRepository = peelPileRepository;
        }

        /// <summary>
        /// Identifies this task to the background task framework as the OrderMove kind.
        /// </summary>
        public override TaskType Type => TaskType.OrderMove;

        /// <summary>
        /// Steps run in a fixed order: settings are stored before the merge because
        /// FindTrippedDetailsOfMove reads IS_CONTIGUITY_ENFORCED back from storage, and newUser is
        /// loaded first because the status check during the merge needs its driverId.
        /// </summary>
        public override async Task<BEResult> Execute(OrderMove data)
        {
            _logger.LogInfo("Started Refresh Move....");

            BEPlan orders = await _serviceClient.RetrieveTheOrdersInformationAsync(data.Latitude,
                data.Longitude,
                data.FormattedDate, data.Timezone, data.Accuracy, data.LocationProvider, data.Version);

            // A failed response returns result code 99 with an empty message, leaving storage and
            // local moves untouched.
            if (!orders.IsCorrect)
            {
                return new BEResult { Result = 99, ResultMessage = "" };
            }
            // Stored in the device's local time and culture, for example "Mar 05, 14:30".
            _storageManager.AddValue("LastUpdate", DateTime.Now.ToString("MMM dd, HH:mm"));

            newUser = _userRepository.FindByKey("UserName");
            // When the user has not chosen to keep its own history days, the server value is
            // adopted; for example an empty DeleteHistoryDays gives "5", and "10" stays "10".
            if (newUser != null && newUser.IsSaveHistoryDays == false)
            {
                var days = String.IsNullOrEmpty(orders.DeleteHistoryDays) ? "5" : orders.DeleteHistoryDays;
                newUser.HistoryDays = days;
                _userRepository.Update(newUser, false);
            }

            // The refresh interval is stored on every successful call, so whatever number the
            // server sends, zero included, overwrites the previous value.
            _storageManager.AddSensitiveValue<int>("RefreshMove", orders.RefreshMovesInXMinutes);
            // The location and route-deviation settings are written only when the server sends
            // them, so an empty value keeps whatever was stored before.
            if (!String.IsNullOrEmpty(orders.SendCurrentLocationIn))
            {
                _storageManager.AddSensitiveValue("SendCurrentLocation", orders.SendCurrentLocationIn);
            }
            if (!String.IsNullOrEmpty(orders.CellphoneSMSRouteDeviationAlert))
            {
                _storageManager.AddValue("com.briralix.tallaviobttRouteCellphone", orders.CellphoneSMSRouteDeviationAlert);
            }
            if (!String.IsNullOrEmpty(orders.MessageSMSRouteDeviationAlert))
            {
                _storageManager.AddValue("com.briralix.tallaviobttRouteMessage", orders.MessageSMSRouteDeviationAlert);
            }

            // saveHistoryDays is also kept when the server omits DeleteHistoryDays, whereas the
            // user record above falls back to "5" in that case.
            if (!String.IsNullOrEmpty(orders.DeleteHistoryDays))
            {
                _storageManager.AddValue("saveHistoryDays", orders.DeleteHistoryDays);
            }

            // The plan id and waybill interval are stored on every refresh, whatever their value.
            _storageManager.AddSensitiveValue<int>("SHARE_MOVE_PLAN_ID", orders.PlanId);

            _storageManager.AddSensitiveValue<int>("SHARE_WAYBILL", orders.WayBillIntervalMinutes);
            _storageManager.AddValue<bool>("StopRetailMoves", orders.StopRetailMoves);
            _storageManager.AddValue<double>("DistanceThreshold",
                orders.EventValidationDistanceInKM);
            _storageManager.AddValue<bool>("IS_CONTIGUITY_ENFORCED", orders.IsContiguityEnforced);
            // Null or empty names and disclaimers are stored as string.Empty, so these keys hold
            // an empty string rather than null.
            _storageManager.AddSensitiveValue(ViewConstants.DRIVER_NAME, string.IsNullOrEmpty(orders.UserName) ? string.Empty : orders.UserName);
            _storageManager.AddValue(ViewConstants.DISCLAIMER,
                string.IsNullOrEmpty(orders.Disclaimer) ? string.Empty : orders.Disclaimer);
            // The manual-update, lock, detention, terminal and equipment prefix flags are written
            // unconditionally from the plan.
            _storageManager.AddValue(ViewConstants.LOCK_MANUAL_UPDATES, orders.LockManualUpdates);
            _storageManager.AddValue(ViewConstants.BLOCK_MANUAL_UPDATES, orders.BlockFalseUpdates);
            _storageManager.AddValue(ViewConstants.SMART_LOCK, orders.SmartLock);
            _storageManager.AddValue(ViewConstants.DETENTION, orders.Detention);
            _storageManager.AddValue(ViewConstants.DRIVERTERMINALID, orders.DriverTerminalId);
            _storageManager.AddValue(ViewConstants.BriralixEquipmentPrefix, orders.BriralixEquipmentPrefix);

            // Joins the internal customers with "|": ["A","B","C"] becomes "A|B|C", a single entry
            // is stored as is, and an empty list gives an empty string.
            var internalMoveCustList = orders.InternalCustomers.ToArray();
            var internalMoveCustString = string.Empty;
            var internalMoveCustCount = internalMoveCustList.Count();
            for (var i = 0; i < internalMoveCustCount; i++)
            {
                if (i == 0)
                {
                    internalMoveCustString = internalMoveCustList[i];
                }
                else
                {
                    internalMoveCustString = internalMoveCustString + "|" + internalMoveCustList[i];
                }
            }

            _storageManager.AddValue("INTERNAL_MOVES_CUST_LIST", internalMoveCustString);

            // With no MoveList the plan is returned after the settings are stored, so local moves,
            // tripped links and master lists stay as they were.
            if (orders.MoveList == null)
            {
                return orders;
            }

            // The merge has to finish before FindTrippedDetailsOfMove, which reads the merged
            // local moves to rebuild tripped links.
            BEMoveDetail[] moveList = orders.MoveList.ToArray();
            await CleanOldMovesAsyncOptimized(moveList);
            FindTrippedDetailsOfMove();

            // The piece type/commodity list is downloaded again when the server date differs from
            // the stored one or when no date is stored yet. The stored date only moves forward
            // when both downloaded lists are non-empty, so an empty download is tried again on the
            // next refresh.
            string newDateTemp = orders.DatePieceTypeCommodity;
            String lastDatePieceTypeCommodity = _storageManager.ReadValue<String>("com.briralix.tallaviobttPieceCommodityDate");

            if (!string.IsNullOrEmpty(lastDatePieceTypeCommodity))
            {
                if (!newDateTemp.Equals(lastDatePieceTypeCommodity))
                {
                    BEPieceTypeCommodities wsPieceTypeAndCommodities = await _serviceClient.GetPieceTypeAndCommoditiesAsync();

                    if (wsPieceTypeAndCommodities != null &&
                        wsPieceTypeAndCommodities.CommoditiesList != null &&
                        wsPieceTypeAndCommodities.CommoditiesList.Length > 0 &&
                        wsPieceTypeAndCommodities.PieceTypeList != null &&
                        wsPieceTypeAndCommodities.PieceTypeList.Length > 0)
                    {
                        // The object read from the repository is overwritten at once; only the web
                        // service object is passed to Update.
                        BEPieceTypeCommodities pieceTypeCommoditiesRepoObj = _bePieceTypeCommoditiesRepository.GetPieceTypeCommoditiesObject();
                        pieceTypeCommoditiesRepoObj = wsPieceTypeAndCommodities;
                        // Always replace local repository the one from WS (All the time the WS includes active rows or rows close to expire)
                        _bePieceTypeCommoditiesRepository.Update(pieceTypeCommoditiesRepoObj, true);

                        _storageManager.AddValue<string>(
                            "com.briralix.tallaviobttPieceCommodityDate",
                            newDateTemp);
                    }
                }
            }
            else
            {
                // No date stored yet: same download and save as the branch above.
                BEPieceTypeCommodities wsPieceTypeAndCommodities = await _serviceClient.GetPieceTypeAndCommoditiesAsync();

                if (wsPieceTypeAndCommodities != null &&
                    wsPieceTypeAndCommodities.CommoditiesList != null &&
                    wsPieceTypeAndCommodities.CommoditiesList.Length > 0 &&
                    wsPieceTypeAndCommodities.PieceTypeList != null &&
                    wsPieceTypeAndCommodities.PieceTypeList.Length > 0)
                {
                    BEPieceTypeCommodities pieceTypeCommoditiesRepoObj = _bePieceTypeCommoditiesRepository.GetPieceTypeCommoditiesObject();
                    pieceTypeCommoditiesRepoObj = wsPieceTypeAndCommodities;
                    // Always replace local repository the one from WS (All the time the WS includes active rows or rows close to expire)
                    _bePieceTypeCommoditiesRepository.Update(pieceTypeCommoditiesRepoObj, true);

                    _storageManager.AddValue<string>(
                        "com.briralix.tallaviobttPieceCommodityDate",
                        newDateTemp);
                }
            }

            // The equipment size/type list is downloaded when the server date is empty or differs
            // from the stored date, so an empty server date causes a download on every refresh.
            string wsEqpSTDate = orders.EqpSTLastUpdateDate;
            string repoEqpSTDate = _storageManager.ReadValue<string>("com.briralix.tallaviobttEquipmentSizeTypeDate");

            if (!string.IsNullOrEmpty(wsEqpSTDate))
            {
                if (!wsEqpSTDate.Equals(repoEqpSTDate))
                {
                    await DownloadMasterEquipmentSizeAndType();
                }
            }
            else
            {
                await DownloadMasterEquipmentSizeAndType();
            }

            // GetPeelPileDetails is async void and is not awaited, so Execute logs its end and
            // returns while the peel pile request may still be running.
            GetPeelPileDetails(orders.MoveList.ToList());
            _logger.LogInfo("Ended Refresh Move....");

            return orders;
        }

        /// <summary>
        /// Refreshes stored peel pile data only for the ongoing move, and only when the server
        /// still lists it, it is not retail, its LoadType is "L" or "LD", CheckPeelPile is set, and
        /// both TerminalId and SalesCustomerId are present. A non-empty server list replaces the
        /// stored one; otherwise the stored data is kept.
        /// </summary>
        public async void GetPeelPileDetails(List<BEMoveDetail> moveList)
        {
            try
            {
            BEMoveDetail ongoingMove = _readMove.GetOnGoingMove();
            BEPeelPileList existPeelPileList = _peelPileRepository.GetPeelPileVesselDetails();
            if (moveList != null && moveList.Count > 0 && ongoingMove != null)
            {
                // Matched by ExternalMoveId; an ongoing move the server no longer lists gets no
                // peel pile request.
                var cMove = moveList.Where(x => x.ExternalMoveId == ongoingMove.ExternalMoveId).FirstOrDefault();
                if (cMove != null)
                {
                    if (!ongoingMove.IsRetailMove)
                    {
                        if (ongoingMove.LoadType == "L" || ongoingMove.LoadType == "LD")
                        {
                            if (ongoingMove.CheckPeelPile == true)
                            {
                                if (ongoingMove.TerminalId != null)
                                {
                                    if (ongoingMove.SalesCustomerId != null)
                                    {
                                        // TerminalId and SalesCustomerId are sent as strings
                                        // through ToString.
                                        BEPeelPileList tempPeelPileList =
                                            await
                                                _serviceClient.GetPeelPileAsync(ongoingMove.TerminalId.ToString(),
                                                    ongoingMove.SalesCustomerId.ToString());
                                        if (tempPeelPileList != null)
                                        {
                                            if (tempPeelPileList.PeelPileList != null)
                                            {
                                                if (tempPeelPileList.PeelPileList.Count > 0)
                                                {
                                                    // The value just read is discarded; the server list
                                                    // is what gets saved.
                                                    existPeelPileList = _peelPileRepository.GetPeelPileVesselDetails();
                                                    existPeelPileList = tempPeelPileList;
                                                    _peelPileRepository.Update(existPeelPileList, true);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                }

            }
            }
            catch (Exception ex)
            {
                // Any failure, the web call included, is only logged, because an async void method
                // has no caller to pass it to.
                _logger.LogError("GetPeelPileDetails: " + ex.Message + ". " + ex.StackTrace + " ");
            }
        }

        /// <summary>
        /// Logs the list lengths of the stored and web service piece type/commodity objects. If
        /// either object or list is null, the exception is caught, an analytics event is recorded
        /// through DependencyService, and both objects are logged in serialized form.
        /// </summary>
        private void LogPieceTypeCommoditiesRepo(BEPieceTypeCommodities wsObj)
        {
            // Declared outside the try so the catch block can serialize whatever was read, which
            // is null if the repository call failed.
            BEPieceTypeCommodities repoObj = null;

            try
            {
                repoObj = _bePieceTypeCommoditiesRepository.GetPieceTypeCommoditiesObject();
                _logger.LogInfo("CommoditiesList Length (Repository): " + repoObj.CommoditiesList.Length);
                _logger.LogInfo("PieceTypeList Length (Repository): " + repoObj.PieceTypeList.Length);

                _logger.LogInfo("CommoditiesList Length (WS): " + wsObj.CommoditiesList.Length);
                _logger.LogInfo("PieceTypeList Length (WS): " + wsObj.PieceTypeList.Length);
            }
            catch (Exception ex)
            {
                string extraDetail = "LogPieceTypeCommoditiesRepo: " + ex.Message + ". ";
                DependencyService.Get<IAppseeService>().RecordEvent("EXCEPTION: " + extraDetail);
                _logger.LogError(extraDetail + ex.StackTrace + " ");
                _logger.LogError("************************************************************************");
                _logger.LogError("BePieceTypeCommoditiesRepository: " + LoggerUtility.SerializeObject(repoObj));
                _logger.LogError("------------------------------------------------------------------------");
                _logger.LogError("GetPieceTypeAndCommodities (WS) : " + LoggerUtility.SerializeObject(wsObj));
                _logger.LogError("************************************************************************");
            }
        }

        /// <summary>
        /// Saves only a non-empty list and stores its date in the same step. When the server gives
        /// no date, the stored date is empty, so a later plan that carries a date will differ from
        /// it and cause another download.
        /// </summary>
        private async Task DownloadMasterEquipmentSizeAndType()
        {
            _logger.LogInfo("Fetching Equipment S&T Master List");

            BEEquipmentSizeTypesList wsEqpSizeTypes = await _serviceClient.GetEquipmentSizeTypesAsync();

            if (wsEqpSizeTypes != null && wsEqpSizeTypes.EqpSizeTypes != null && wsEqpSizeTypes.EqpSizeTypes.Length > 0)
            {
                _beEquipmentSizeTypesRepository.Update(wsEqpSizeTypes, true);

                _storageManager.AddValue<string>(
                "com.briralix.tallaviobttEquipmentSizeTypeDate",
                !string.IsNullOrEmpty(wsEqpSizeTypes.LastUpdatedDate) ? wsEqpSizeTypes.LastUpdatedDate : string.Empty);

                _logger.LogInfo(string.Format("Equipment S&T Master List Length : {0}", wsEqpSizeTypes.EqpSizeTypes.Length));
            }
        }

        /// <summary>
        /// Merges local moves with the server list in one pass. Server moves with status "P"
        /// replace their local copy; other server moves are refreshed or re-added depending on
        /// their local state; local moves the server lacks are checked with a status query.
        /// </summary>
        private async Task CleanOldMovesAsync(IEnumerable<BEMoveDetail> newestMoves)
        {
            // Cleared for each pass so ids from an earlier refresh are not handled again.
            if (removedMovesList == null)
            {
                removedMovesList = new List<string>();
            }
            else
            {
                removedMovesList.Clear();
            }
            // A null input counts as an empty list; each later ToList call works on a fresh copy.
            IEnumerable<BEMoveDetail> newestMovesList = newestMoves ??
                                                        new List<BEMoveDetail>();
            List<BEMoveDetail> oldMoves = newestMovesList.ToList()
                .FindAll(x => x.MoveStatus == "P");
            if (oldMoves == null) oldMoves = new List<BEMoveDetail>();
            foreach (BEMoveDetail oldMove in oldMoves)
            {
                // Status "P" moves are replaced or added: any local copy is removed and the server
                // copy added, so local edits to them are lost.
                if (_readMove.GetMoveById(oldMove.ExternalMoveId) == null)
                {
                    _readMove.AddMove(oldMove);
                }
                else
                {
                    _readMove.RemoveMove(oldMove);
                    _readMove.AddMove(oldMove);
                }
            }

            List<BEMoveDetail> nOldMoves = newestMovesList.ToList()
                .FindAll(x => x.MoveStatus != "P");

            if (nOldMoves == null) nOldMoves = new List<BEMoveDetail>();
            foreach (BEMoveDetail nOldMove in nOldMoves)
            {
                BEMoveDetail movedetail = _readMove.GetMoveById(nOldMove.ExternalMoveId);
                if (movedetail != null)
                {
                    // A local "E" status wins: the move is refreshed from the server, then set
                    // back to "E" and not ongoing, so the server copy cannot clear that status.
                    if (movedetail.MoveStatus == "E")
                    {
                        RefreshMoveData(movedetail, nOldMove);

                        BEMoveDetail movedetail1 = _readMove.GetMoveById(nOldMove.ExternalMoveId);

                        if (movedetail1 != null)
                        {
                            movedetail1.MoveStatus = "E";
                            movedetail1.OnGoing = false;
                            _readMove.UpdateMove(movedetail1);
                        }
                    }
                    else if (movedetail.OnGoing)
                    {
                        // Ongoing moves go through RefreshMoveData, which keeps local data and
                        // saved rail billing entries.
                        RefreshMoveData(movedetail, nOldMove);
                    }
                    else if (movedetail.MoveStatus != "C")
                    {
                        // Local "C" moves are left alone. Other paused moves are refreshed; the
                        // rest are replaced by the server copy, which keeps only the notes-read
                        // flag and the notes length from the local row.
                        if (movedetail.IsPaused)
                        {
                            RefreshMoveData(movedetail, nOldMove);
                        }
                        else
                        {
                            nOldMove.IsNotesRead = movedetail.IsNotesRead;
                            nOldMove.FlagCodeNotesLength = movedetail.FlagCodeNotesLength;
                            _readMove.RemoveMove(movedetail);
                            BEMoveDetail beMove = MoveHelperService.UpdateEventTimeInfo(nOldMove);
                            _readMove.AddMove(beMove);
                        }
                    }
                }
                else
                {
                    // Moves not yet stored locally are added after their event time info is filled
                    // in.
                    BEMoveDetail beMove = MoveHelperService.UpdateEventTimeInfo(nOldMove);
                    _readMove.AddMove(beMove);
                }
            }

            // Every local move whose id is missing from the server list is queued for a status
            // query; for example local ids {A,B,C} against server ids {A,C} queue [B].
            IEnumerable<BEMoveDetail> jjjoldMoves = _readMove.GetAllMoves();
            var confirmMoveStatusList = new List<string>();

            foreach (BEMoveDetail localMove in jjjoldMoves)
            {
                nOldMoves = newestMovesList.ToList()
                    .FindAll(x => x.ExternalMoveId == localMove.ExternalMoveId);

                if (nOldMoves == null || nOldMoves.Count == 0)
                {
                    confirmMoveStatusList.Add(localMove.ExternalMoveId);
                }
            }
            // Without a driver id, the status query, the ongoing fallback and the pending task
            // removal are all skipped.
            if (newUser == null || string.IsNullOrEmpty(newUser.driverId))
            {
                return;
            }
            if (confirmMoveStatusList.Count > 0)
            {
                List<BEProDetailsStatus> webServiceMoveList = await GetCurrentMoveStatus(confirmMoveStatusList);
                var moveExternalListWS = new List<string>();
                foreach (BEProDetailsStatus latestMoveData in webServiceMoveList)
                {
                    moveExternalListWS.Add(latestMoveData.ProNumber);
                    BEMoveDetail movedetail = _readMove.GetMoveById(latestMoveData.ProNumber);
                    // The server reports the move under another unit number or none at all: it is
                    // dropped locally and its id is queued for pending task removal.
                    if (string.IsNullOrEmpty(latestMoveData.UnitNumber) ||
                        !String.Equals(latestMoveData.UnitNumber, Crypto.Decrypt(newUser.driverId),
                            StringComparison.OrdinalIgnoreCase))
                    {
                        removedMovesList.Add(latestMoveData.ProNumber);
                        if (movedetail != null)
                        {
                            _readMove.RemoveMove(movedetail);
                        }
                    }
                    else if (String.Equals(latestMoveData.MoveStatus, "F") ||
                             String.Equals(latestMoveData.MoveStatus, "C"))
                    {
                        // Status "F" or "C" for this driver sends the move to history instead of
                        // deleting it.
                        UpdateMoveToHistory(movedetail, latestMoveData);
                    }
                }
                // Ids the status query did not return are queued for task removal, and their local
                // move is deleted unless its status is "F" or "C".
                foreach (string currentMoveId in confirmMoveStatusList)
                {
                    if (!moveExternalListWS.Contains(currentMoveId))
                    {
                        BEMoveDetail movedetail = _readMove.GetMoveById(currentMoveId);
                        removedMovesList.Add(currentMoveId);
                        if (!String.Equals(movedetail.MoveStatus, "F") &&
                            !String.Equals(movedetail.MoveStatus, "C") &&
                            movedetail != null)
                            _readMove.RemoveMove(movedetail);
                    }
                }
            }
            // If no move is ongoing after the merge, the move returned by GetCurrentMove is marked
            // ongoing.
            if (_readMove.GetOnGoingMove() == null)
            {
                BEMoveDetail movedetail = _readMove.GetCurrentMove();
                if (movedetail != null)
                {
                    movedetail.OnGoing = true;
                    _readMove.UpdateMove(movedetail);
                }
            }
            // Pending background tasks are removed through TaskManager for every id deleted or
            // moved to history in this pass.
            foreach (string moveId in removedMovesList)
            {
                TaskManager.Current.RemovePendentTaskForExternalMoveId(moveId);
            }
        }

        /// <summary>
        /// Links a move to a neighbour in the same trip, preferring the next move by sequence and
        /// otherwise the previous tripped move. A neighbour counts only when its TripNo is
        /// non-empty and equal; when neither matches, TrippedMoveID is left unchanged.
        /// </summary>
        private void UpdateMoveData(BEMoveDetail updatedMove)
        {
            var nextMve = _readMove.GetNextMoveAsPerSequence(updatedMove);
            if (nextMve != null && !string.IsNullOrEmpty(nextMve.TripNo) &&
                updatedMove.TripNo == nextMve.TripNo)
            {
                updatedMove.NextMove = nextMve;
                updatedMove.TrippedMoveID = updatedMove.NextMove.ExternalMoveId;
                return;
            }

            BEMoveDetail previousMve = _readMove.GetPreviousTrippedMove(updatedMove);
            if (previousMve != null && !string.IsNullOrEmpty(previousMve.TripNo)
                && updatedMove.TripNo == previousMve.TripNo)
            {
                updatedMove.PreviousMove = previousMve;
                updatedMove.TrippedMoveID = updatedMove.PreviousMove.ExternalMoveId;
            }
        }

        /// <summary>
        /// Passes the id list straight to GetMoveStatusAsync and returns its result.
        /// </summary>
        private async Task<List<BEProDetailsStatus>> GetCurrentMoveStatus(List<string> confirmMoveStatusList)
        {
            return await _serviceClient.GetMoveStatusAsync(confirmMoveStatusList);
        }

        /// <summary>
        /// Deletes the local row, builds a merged move with CopyLocalMoveData from the local and
        /// server copies, lays rail billing data saved on the device over it when the merge is not
        /// null, and adds the result back.
        /// </summary>
        private void RefreshMoveData(BEMoveDetail localMove, BEMoveDetail wsMove)
        {
            _readMove.RemoveMove(localMove);

            var utMove = MoveHelperService.CopyLocalMoveData(localMove, wsMove);
            if (utMove != null)
            {
                PopulateRailBillingFromRepository(ref utMove);
            }
            _readMove.AddMove(utMove);
        }

        /// <summary>
        /// Applies saved rail billing details only when the saved record's ExternalMoveId equals
        /// the move's own id.
        /// </summary>
        private void PopulateRailBillingFromRepository(ref BEMoveDetail mobileMoveUpdated)
        {
            var sendRailBillingMoveData = _sendRailBillingRepository.FetchRailBillingDetails(mobileMoveUpdated);
            if (sendRailBillingMoveData != null && sendRailBillingMoveData.ExternalMoveId.Equals(mobileMoveUpdated.ExternalMoveId))
            {
                //Container
                string containerNo = sendRailBillingMoveData.ContainerNumber;
                mobileMoveUpdated.ContainerNumber = containerNo;

                // Containers longer than 9 characters are split by position: "ABCU1234567" gives
                // prefix "ABCU", number "123456" and check digit "7", and a 10-character value
                // such as "ABCU123456" gives the same prefix and number with an empty check digit.
                if (containerNo?.Length > 9)
                {
                    mobileMoveUpdated.UnitPrefix = containerNo.Substring(0, 4);
                    mobileMoveUpdated.UnitNumber = containerNo.Substring(4, 6);
                    mobileMoveUpdated.CheckDigit = containerNo?.Length == 11 ? containerNo.Substring(10, 1) : "";
                }
                else if (string.IsNullOrEmpty(containerNo))
                {
                    mobileMoveUpdated.UnitPrefix = "";
                    mobileMoveUpdated.UnitNumber = "";
                    mobileMoveUpdated.CheckDigit = "";
                }
                else
                {
                    // Shorter non-empty values are split by ContainerChassisHelper, whose first
                    // two results become prefix and number; no check digit is kept.
                    var containerChassis = ContainerChassisHelper.GetContainerChassisValues(containerNo);
                    mobileMoveUpdated.UnitPrefix = containerChassis[0];
                    mobileMoveUpdated.UnitNumber = containerChassis[1];
                    mobileMoveUpdated.CheckDigit = "";
                }

                mobileMoveUpdated.Container_Size = sendRailBillingMoveData.Container_Size;
                mobileMoveUpdated.Container_Type = sendRailBillingMoveData.Container_Type;

                //Chassis
                string chassisNo = sendRailBillingMoveData.ChassisNumberComplete;
                // For chassis longer than 4 characters, the prefix has four characters when the
                // fourth is a letter and three otherwise; for example "ABCZ12345" gives
                // "ABCZ"/"12345" and "ABC12345" gives "ABC"/"12345".
                if (chassisNo?.Length > 4)
                {
                    if (chassisNo.Substring(3, 1).ToCharArray().All(Char.IsLetter))
                    {
                        mobileMoveUpdated.ChassisPrefix = chassisNo.Substring(0, 4);
                        mobileMoveUpdated.ChassisNumber = chassisNo.Substring(4);
                    }
                    else
                    {
                        mobileMoveUpdated.ChassisPrefix = chassisNo.Substring(0, 3);
                        mobileMoveUpdated.ChassisNumber = chassisNo.Substring(3);
                    }
                }
                else if (string.IsNullOrEmpty(chassisNo))
                {
                    mobileMoveUpdated.ChassisPrefix = "";
                    mobileMoveUpdated.ChassisNumber = "";
                }
                else
                {
                    // Non-empty chassis of 4 characters or fewer are split by
                    // ContainerChassisHelper.
                    var containerChassis = ContainerChassisHelper.GetContainerChassisValues(chassisNo);
                    mobileMoveUpdated.ChassisPrefix = containerChassis[0];
                    mobileMoveUpdated.ChassisNumber = containerChassis[1];
                }

                mobileMoveUpdated.Chassis_Size = sendRailBillingMoveData.Chassis_Size;
                mobileMoveUpdated.Chassis_Type = sendRailBillingMoveData.Chassis_Type;

                //Weight,Seal no, Bol
                mobileMoveUpdated.Weight = sendRailBillingMoveData.Weight;
                mobileMoveUpdated.SealNumbers = sendRailBillingMoveData.SealNumbers;
                mobileMoveUpdated.BillOfLadingNumber1 = sendRailBillingMoveData.BolNumber;
                mobileMoveUpdated.CommodityCode = sendRailBillingMoveData.CommodityCode;
                mobileMoveUpdated.CommodityDescription = sendRailBillingMoveData.CommodityDescription;
                mobileMoveUpdated.ParkingLocation = sendRailBillingMoveData.ParkingLocation;
                mobileMoveUpdated.PieceCount = sendRailBillingMoveData.PieceCount.ToString();
                mobileMoveUpdated.PieceCountUnits = sendRailBillingMoveData.PieceCountUnits;
                mobileMoveUpdated.PieceTypeCode = sendRailBillingMoveData.PieceTypeCode;
                mobileMoveUpdated.ShipmentValue = sendRailBillingMoveData.ShipmentValue;

                //Temperature Controls
                mobileMoveUpdated.Container_Temp = sendRailBillingMoveData.Container_Temp;
                mobileMoveUpdated.Container_Temp_Unit = sendRailBillingMoveData.Container_Temp_Unit;

                mobileMoveUpdated.ContainerDamaged = sendRailBillingMoveData.Container_Damaged;
                mobileMoveUpdated.ChassisDamaged = sendRailBillingMoveData.Chassis_Damaged;

            }
        }

        /// <summary>
        /// Prefers the local time. The server time is used only when the local one is empty,
        /// followed by a new line and the system name constant; for example local "" and server
        /// "10:15" gives "10:15" with the name on the next line. An empty server time returns the
        /// local value, even when that is also empty.
        /// </summary>
        private string GetEventTime(string localTime, string wsTime)
        {
            if (String.IsNullOrEmpty(wsTime))
            {
                return localTime;
            }
            if (string.IsNullOrEmpty(localTime))
            {
                return wsTime + Environment.NewLine + ViewConstants.BRIRALIX_SYSTEM_NAME;
            }
            return localTime;
        }

        /// <summary>
        /// True only when current is strictly greater than comparing: (3,2) gives true and (2,2)
        /// gives false.
        /// </summary>
        private bool EventReached(int current, int comparing)
        {
            return current.CompareTo(comparing) > 0;
        }

        /// <summary>
        /// Sets the move to "C", clears the ongoing, current and start-button flags, copies the
        /// four pickup and delivery times from the status record, and marks the status confirmed so
        /// later passes do not query it again. Its id joins removedMovesList; completedMove is
        /// dereferenced at once, so it must not be null.
        /// </summary>
        private void UpdateMoveToHistory(BEMoveDetail completedMove, BEProDetailsStatus latestMoveData)
        {
            _logger.LogInfo("Updated " + completedMove.ExternalMoveId + " to History");

            removedMovesList.Add(completedMove.ExternalMoveId);
            completedMove.MoveStatus = "C";
            completedMove.OnGoing = false;
            completedMove.CurrentMove = false;
            completedMove.ShowStartButtonInAssigned = false;
            completedMove.MoveBackground = "#ffffff";
            completedMove.OriginArrivalDate = latestMoveData.ActualPickup;
            completedMove.OriginDepartureDate = latestMoveData.DepartPickup;
            completedMove.DestinationArrivalDate = latestMoveData.ActualDelivery;
            completedMove.DestinationDepartureDate = latestMoveData.DepartDelivery;

            completedMove.IsMoveStatusConfirmed = true;

            // Filled only when empty, using the invariant-culture MM/dd/yyyy HH:mm pattern, so an
            // earlier finish time is kept.
            if (string.IsNullOrEmpty(completedMove.TimeFinishMove))
            {
                completedMove.TimeFinishMove = DateTime.Now.ToString("MM/dd/yyyy HH:mm",
                    System.Globalization.CultureInfo.InvariantCulture);
            }
            // Event time info is filled in before the update is written.
            completedMove = MoveHelperService.UpdateEventTimeInfo(completedMove);
            _readMove.UpdateMove(completedMove);
        }

        /// <summary>
        /// Runs only when contiguity is not enforced; reads the flag Execute has just stored and
        /// also publishes it in CodeUtils.IsDriverContiguous.
        /// </summary>
        private void FindTrippedDetailsOfMove()
        {
            CodeUtils.IsDriverContiguous = _storageManager.ReadValue<bool>("IS_CONTIGUITY_ENFORCED");
            if (CodeUtils.IsDriverContiguous == false)
            {
                var allMoves = _readMove.GetAllMoves().ToList();
                //Get Unique Trip No
                var tripList = new Dictionary<string, List<string>>();

                // Groups move ids by non-empty TripNo, each list sorted by SequenceNo; for example
                // trip T with A (seq 2), B (seq 1) and C (seq 3) maps to [B, A, C].
                foreach (string tripNo in (from x in allMoves where !String.IsNullOrEmpty(x.TripNo) select x.TripNo)
                    .Distinct())
                {
                    IEnumerable<string> moveList = from s in
                                                       allMoves.FindAll(
                                                           x => !String.IsNullOrEmpty(x.TripNo) && x.TripNo == tripNo)
                                                           .OrderBy(v => v.SequenceNo)
                                                   select s.ExternalMoveId;
                    tripList[tripNo] = moveList?.ToList();
                }

                // Each tripped move points to the move after it in its trip, or the one before it
                // if it is last: in the example B→A, A→C and C→A. A trip with one move gets an
                // empty id.
                foreach (BEMoveDetail beMve in from mv in allMoves
                                               where !String.IsNullOrEmpty(mv.TripNo)
                                               select mv)
                {
                    beMve.TrippedMoveID = GetImmediateMove(beMve.ExternalMoveId, tripList[beMve.TripNo]);
                    _readMove.UpdateMove(beMve);
                }
            }
        }

        /// <summary>
        /// Tries the next id first and then the previous one, returning string.Empty when neither
        /// exists.
        /// </summary>
        private string GetImmediateMove(string externalMoveId, List<string> list)
        {
            var nextMove = GetNext(list, externalMoveId);
            if (String.IsNullOrEmpty(nextMove))
            {
                nextMove = GetPrevious(list, externalMoveId);
            }
            if (String.IsNullOrEmpty(nextMove))
            {
                nextMove = string.Empty;
            }
            return nextMove;
        }

        /// <summary>
        /// The local snapshot is taken before SegregatePlannedMoves rewrites "P" moves, so the
        /// later steps compare the server list with the local state as it was when the pass
        /// started.
        /// </summary>
        private async Task CleanOldMovesAsyncOptimized(IEnumerable<BEMoveDetail> newestMoves)
        {
            _logger.LogInfo("Execution reached CleanOldMovesAsyncOptimized");

            var newestMovesList = newestMoves.ToList() ?? new List<BEMoveDetail>();
            var allMovesFromLocal = _readMove.GetAllMoves().ToList();

            //segregate planned moves and add/update it directly to Db.
            SegregatePlannedMoves(newestMovesList);

            //segregate others and compare moves
            await SegregateOtherMovesAsync(newestMovesList, allMovesFromLocal);
        }

        /// <summary>
        /// Works on the snapshot; local moves with status D, F, C or E are left out of the active
        /// set.
        /// </summary>
        private async Task SegregateOtherMovesAsync(List<BEMoveDetail> newestMovesList, List<BEMoveDetail> allMovesFromLocal)
        {
            _logger.LogInfo("Execution reached SegregateOtherMovesAsync");
            if (removedMovesList == null)
            {
                removedMovesList = new List<string>();
            }
            else
            {
                removedMovesList.Clear();
            }

            //Moves which should be confirmed from server
            var confirmMoveStatusList = new List<string>();

            //Get all moves from DB -  which are not in Delivered /Failed/ History/ Error status.
            var localActiveMovesList = allMovesFromLocal.FindAll(x => x.MoveStatus != "D" &&
                                                                        x.MoveStatus != "F" && x.MoveStatus != "C"
                                                                            && x.MoveStatus != "E"
                                                                      );

            //Process active moves and OnGoing Across application
            //In local repository get all active moves and on going moves
            //Get those moves and their updated version from server
            //Adds/Updated  to DB
            foreach (BEMoveDetail moveDetail in localActiveMovesList.Where(m => (m.OnGoing || m.IsPaused) &&
                                                                                newestMovesList.Select(s => s.ExternalMoveId).
                                                                                    Contains(m.ExternalMoveId)))
            {
                // Ongoing or paused active moves the server still lists are refreshed through
                // RefreshMoveData, keeping local data and rail billing.
                BEMoveDetail moveFromServer = newestMovesList.Find(x => x.ExternalMoveId.Equals(moveDetail.ExternalMoveId));

                if (moveFromServer == null && moveDetail.IsMoveStatusConfirmed == false)
                {
                    confirmMoveStatusList.Add(moveDetail.ExternalMoveId);
                    continue;
                }

                RefreshMoveData(moveDetail, moveFromServer);

            }

            //In local repository get all active moves and on going FALSE moves and its available in service too.
            //Remove those moves from DB first and then Add/Update the Entire from server data with local db info retained.
            foreach (BEMoveDetail moveDetail in from m in localActiveMovesList
                                                where m.OnGoing == false && m.IsPaused == false &&
                                                      newestMovesList.Select(s => s.ExternalMoveId).Contains(m.ExternalMoveId)
                                                       select m)
            {
                // Idle active moves the server lists are replaced by the server copy, which keeps
                // only the notes-read flag and the notes length from the local row.
                _readMove.RemoveMove(moveDetail);
                BEMoveDetail beMove = newestMovesList.Find(x => x.ExternalMoveId.Equals(moveDetail.ExternalMoveId));
                beMove.IsNotesRead = moveDetail.IsNotesRead;
                beMove.FlagCodeNotesLength = moveDetail.FlagCodeNotesLength;
                beMove = MoveHelperService.UpdateEventTimeInfo(beMove);
                _readMove.AddMove(beMove);
            }

            //In local repository get all Error moves and its available in service too. Get latest and Update it.
            foreach (BEMoveDetail errorMove in allMovesFromLocal.FindAll(y => y.MoveStatus == "E"))
            {
                // Local "E" moves the server lists are refreshed, then set back to "E" and not
                // ongoing; unconfirmed ones the server lacks go to the status query.
                BEMoveDetail moveFromServer = newestMovesList.Find(x => x.ExternalMoveId.Equals(errorMove.ExternalMoveId));

                if (moveFromServer == null && errorMove.IsMoveStatusConfirmed == false)
                {
                    confirmMoveStatusList.Add(errorMove.ExternalMoveId);
                    continue;
                }

                RefreshMoveData(errorMove, moveFromServer);

                BEMoveDetail currentMove = _readMove.GetMoveById(errorMove.ExternalMoveId);
                if (currentMove != null)
                {
                    currentMove.MoveStatus = "E";
                    currentMove.OnGoing = false;
                    _readMove.UpdateMove(currentMove);
                }
            }

            //Get new moves that are in service and add them to local repository.
            var extMoveIds =
                new HashSet<string>(allMovesFromLocal.Select(s => s.ExternalMoveId));

            // Server moves whose id is not in the snapshot are added, with ids checked against a
            // HashSet built from the snapshot.
            List<BEMoveDetail> newMoves = (from m in newestMovesList where !extMoveIds.Contains(m.ExternalMoveId) select m)
                .ToList();

            _readMove.AddMoves(newMoves);

            //List move ids which are there in local but not in server - Need to verify the move status
            //For this the server needs to be contacted
            var wsExtMoveIds = new HashSet<string>(newestMovesList.Select(s => s.ExternalMoveId));

            // Unconfirmed local moves the server does not list join the query; Distinct then
            // removes ids added twice, such as an "E" move already queued above.
            List<BEMoveDetail> movesNotInSync = allMovesFromLocal.Where(m => !m.IsMoveStatusConfirmed &&
                                                                           !wsExtMoveIds.Contains(m.ExternalMoveId)).ToList();
            confirmMoveStatusList.AddRange(movesNotInSync.Select(s => s.ExternalMoveId));

            List<string> confirmMoves = confirmMoveStatusList?.Distinct().ToList();

            // This check comes after all adds and refreshes, so without a driver id the server
            // data is still merged but nothing is queried, deleted or marked ongoing.
            if (newUser == null ||
                string.IsNullOrEmpty(newUser.driverId))
            {
                return;
            }

            //verify moves from server
            if (confirmMoves.Count > 0)
            {
                await SegregateUnKnownMovesAsync(confirmMoves);
            }

            //At last - if all moves are refreshed but OnGoing not there - mark the active move with seqlowest recent
            if (_readMove.GetOnGoingMove() == null)
            {
                // Fallback when no move is ongoing after the merge: the move from GetCurrentMove
                // is marked ongoing.
                BEMoveDetail movedetail = _readMove.GetCurrentMove();
                if (movedetail != null)
                {
                    movedetail.OnGoing = true;
                    _readMove.UpdateMove(movedetail);
                }
            }

            //Remove the pending jobs in ODM db for which the move was there locally and not there in Server update (may be typically deleted)
            foreach (string moveId in removedMovesList)
            {
                // Removes the pending background task for each id deleted or moved to history in
                // this pass.
                TaskManager.Current.RemovePendentTaskForExternalMoveId(moveId);
            }

        }

        /// <summary>
        /// Each queried id goes to history only when the server returns a record whose UnitNumber
        /// matches the decrypted driverId (ignoring case) and whose status is "F" or "C". In every
        /// other case, including no record, another unit or another status, the move is deleted.
        /// Deletes happen in one RemoveMoves call after the loop, and their ids join
        /// removedMovesList.
        /// </summary>
        private async Task SegregateUnKnownMovesAsync(List<string> confirmMoves)
        {
            _logger.LogInfo("Execution reached SegregateUnKnownMovesAsync");

            List<BEProDetailsStatus> webServiceMoveList = await GetCurrentMoveStatus(confirmMoves);
            var removeOnlyMoves = new List<string>();

            foreach (string moveExtId in confirmMoves)
            {
                _logger.LogInfo("Confirm Move - " + moveExtId);

                // ProNumber is matched to the move id ignoring case.
                BEProDetailsStatus latestMoveData = webServiceMoveList.Find(x => x.ProNumber.Equals(moveExtId, StringComparison.OrdinalIgnoreCase));

                //Update history move to DELIVERED / FAILED
                if (latestMoveData != null && !String.IsNullOrEmpty(latestMoveData.UnitNumber)
                    && latestMoveData.UnitNumber.Equals(Crypto.Decrypt(newUser.driverId), StringComparison.OrdinalIgnoreCase))
                {
                    if (latestMoveData.MoveStatus.Equals("F")
                        || latestMoveData.MoveStatus.Equals("C"))
                    {
                        _logger.LogInfo("liveStatus condition - true");

                        BEMoveDetail localMove = _readMove.GetMoveById(moveExtId);
                        UpdateMoveToHistory(localMove, latestMoveData);
                        continue;
                    }

                }

                // Logs the server's unit number and status, and the decrypted driver id, before
                // the move is deleted.
                _logger.LogInfo("liveStatus condition - false");
                if (latestMoveData != null)
                {
                    _logger.LogInfo("liveStatus UnitNumber - " + latestMoveData.UnitNumber);
                    _logger.LogInfo("liveStatus MoveStatus - " + latestMoveData.MoveStatus);
                    _logger.LogInfo("UserRepository DriverId - " + Crypto.Decrypt(newUser.driverId));
                }
                //If move status is NOT "F" or "C" then DELETE it in DB.
                removeOnlyMoves.Add(moveExtId);
            }

            _readMove.RemoveMoves(removeOnlyMoves);
            removedMovesList.AddRange(removeOnlyMoves);
        }

        /// <summary>
        /// Server moves with status "P" overwrite local ones by id: all matching ids are removed
        /// and then every server copy is added, so local changes to these moves are not kept.
        /// </summary>
        private void SegregatePlannedMoves(List<BEMoveDetail> newestMovesList)
        {
            _logger.LogInfo("Execution reached SegregatePlannedMoves");

            List<BEMoveDetail> plannedMovesList = newestMovesList.FindAll(x => x.MoveStatus == "P");

            if (plannedMovesList == null) plannedMovesList = new List<BEMoveDetail>();

            IEnumerable<string> inSyncIDs = from g in plannedMovesList select g.ExternalMoveId;

            _readMove.RemoveMoves(inSyncIDs);
            _readMove.AddMoves(plannedMovesList);
        }

        /// <summary>
        /// Returns the element after current; when current is last or missing, First throws and
        /// string.Empty is returned. For example [B,A,C] with A gives C.
        /// </summary>
        private static string GetNext(IEnumerable<string> movesInTripList, string current)
        {
            try
            {
                return movesInTripList.SkipWhile(i => !i.Equals(current)).Skip(1).First();
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Takes everything before current and returns the last of it. When current is first the
        /// result is empty, Last throws and string.Empty is returned; when current is missing the
        /// whole list is taken, so the last element is returned.
        /// </summary>
        private static string GetPrevious(IEnumerable<string> movesInTripList, string current)
        {
            try
            {
                return movesInTripList.TakeWhile(i => !i.Equals(current)).Last();
            }
            catch
            {
                return string.Empty;
            }
        }
    }
}
