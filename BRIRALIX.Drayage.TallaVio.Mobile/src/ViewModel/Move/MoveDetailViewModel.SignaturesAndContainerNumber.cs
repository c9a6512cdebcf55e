/*
 * Decides when the detention and retail eSignature options apply to the ongoing move and reacts
 * once a retail signature has been captured. It also works out whether an origin dray move still
 * owes a Bill Of Lading, and checks the entered container number with an equipment request.
 * Detention visibility comes from the stored signature record plus 30 minutes since arrival, and
 * the result is written back through _readMove. The BOL check reads the move's cached send
 * documents; when there are none, it fetches the required list through TaskManager, stores each
 * entry and reads them back. Manual event updates share the static MoveHelper.IsEventBusy flag
 * with background updates and clear GeofenceTallaVio.isValidScreen while they run.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using BRIRALIX.Drayage.TallaVio.Mobile.Domain.Tasks.Documents;
using BRIRALIX.Drayage.TallaVio.Mobile.Domain.Tasks.MoveDetail;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.SendDocument;
using BRIRALIX.Drayage.TallaVio.Mobile.Helpers;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.BackgroundTasks;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Infrastructure;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Persistence.NoSQL.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices.REST.Requests;
using BRIRALIX.Drayage.TallaVio.Mobile.Resources.Strings;
using BRIRALIX.Drayage.TallaVio.Mobile.Services;
using BRIRALIX.Drayage.TallaVio.Mobile.ViewModels;

namespace BRIRALIX.Drayage.TallaVio.Mobile.ViewModel.Move
{
    public partial class MoveDetailViewModel : RefreshMovesViewModel
    {
        #region PROPERTIES

        /// <summary>
        /// Each read of the property calls CreateCommand again. Nothing happens unless the user
        /// confirms the acknowledgement dialog. The command then takes two guards in order: the
        /// static MoveHelper.IsEventBusy flag, which background event updates also use, and the
        /// view model's IsBusy. It releases both at the end.
        /// </summary>
        public ICommand DetentionESignature
        {
            get
            {
                return CreateCommand(async () =>
                {
                    var result = await ShowOkCancelAlert(AppResources.warning, AppResources.detention_esignature_acknowledgement);
                    if (result)
                    {
                        // When a background update holds the flag, the tap is dropped without
                        // touching the flag, because this command did not set it.
                        if (MoveHelper.IsEventBusy)
                        {
                            Logger.Current.LogInfo("ORIGIN_DEPARTURE Detention eSignature event update blocked. Event is being updated in background");
                            return;
                        }
                        MoveHelper.IsEventBusy = true;
                        _logger.LogInfo($"IsEventBusy ({this}): {MoveHelper.IsEventBusy}");

                        // The event flag was just taken, so it is released before returning when
                        // the view model is already busy. Otherwise later event updates would stay
                        // blocked.
                        if (IsBusy)
                        {
                            MoveHelper.IsEventBusy = false;
                            return;
                        }
                        IsBusy = true;
                        DetailGeneral.CurrentState();
                        // Only origin arrival and destination arrival lead to the detention
                        // transition. In any other state the command just releases both flags.
                        if (DetailGeneral.CurrentState() == (int)Entity.Enums.MoveEvent.OriginArrival || DetailGeneral.CurrentState() == (int)Entity.Enums.MoveEvent.DestinationArrival) //Manual Action
                        {
                            await GoToADConfirmationDetention(DetailGeneral.CurrentState());
                        }

                        IsBusy = false;
                        MoveHelper.IsEventBusy = false;
                        _logger.LogInfo($"IsEventBusy ({this}): {MoveHelper.IsEventBusy}");
                    }
                });
            }

        }

      
        /// <summary>
        /// Returns at once when LockManualUpdate is set. Otherwise it clears the geofence screen
        /// flag for the whole transition and sets it back afterwards, whether or not the state
        /// check passes.
        /// </summary>
        async Task GoToADConfirmationDetention(int currentMove)
        {
            if (LockManualUpdate) return;
            GeofenceTallaVio.isValidScreen = false;
            Logger.Current.LogInfo($"Manual Event Update from MoveDetail : Event is {currentMove}");

            // The state is compared again with the value the caller passed, so the transition runs
            // only if the move has not changed state since the command read it.
            if (DetailGeneral.CurrentState() == currentMove)
            {

                // The refresh-after-transaction callback is stored before the transition starts,
                // so it is already set when the transition completes.
                ActionCompletedADManual = async () =>
                    {
                        await UpdateAfterTransaction(true);
                    };
                RefreshTask();
                await MoveStateTransition_DetentionESignature();
            }
            GeofenceTallaVio.isValidScreen = true;
        }

        #endregion

        /// <summary>
        /// Sets IsDetentioneSignatureVisible on the passed move. Without a stored signature record
        /// nothing changes. At origin or destination arrival, a signature already captured for this
        /// move hides the option; otherwise the option shows once 30 whole minutes have passed
        /// since the matching arrival time. Every other state hides it. The move is saved at the
        /// end, but not on the early returns.
        /// </summary>
        public void CheckForDetentionESignature(BEMoveDetail onGoingMoveDetail)
        {
            var detentionSignature = _beDetentionSignatureRepository.GetDetentionSignatureObject();
            if (detentionSignature == null) return;
            // The origin check reads the state from DetailGeneral, while the destination check
            // reads it from the passed move.
            if (DetailGeneral.CurrentState() == (int)Entity.Enums.MoveEvent.OriginArrival)
            {
                if (detentionSignature.IsDetentionSigned && detentionSignature.MoveId == onGoingMoveDetail.ExternalMoveId)
                {
                    // Once signed, the move is saved only when the flag actually flips from
                    // visible to hidden. An already hidden flag needs no write.
                    if (!onGoingMoveDetail.IsDetentioneSignatureVisible) return;
                    onGoingMoveDetail.IsDetentioneSignatureVisible = false;
                    _readMove.UpdateMove(onGoingMoveDetail);
                    return;


                }
                else
                {
                    // An empty arrival time leaves the flag as it was, but the move is still saved
                    // at the end.
                    if (!string.IsNullOrEmpty(onGoingMoveDetail.TimeArrivalOrig))
                    {
                        string[] formats = { "MM/dd/yyyy HH:mm" };
                        var endDate = DateTime.MinValue;
                        // If the text does not match the format, TryParseExact leaves endDate at
                        // DateTime.MinValue. The elapsed time is then very large, so the option
                        // becomes visible.
                        DateTime.TryParseExact(onGoingMoveDetail.TimeArrivalOrig, formats, CultureInfo.InvariantCulture, DateTimeStyles.None, out endDate);
                        // The cast truncates toward zero. With arrival at 10:00, a check at
                        // 10:29:50 gives 29.8 minutes, truncated to 29, so the option stays
                        // hidden; a check at 10:30 gives 30 and shows it.
                        if ((int)((DateTime.Now - endDate).TotalMinutes) >= 30)
                        {
                            onGoingMoveDetail.IsDetentioneSignatureVisible = true;
                        }
                        else
                        {
                            onGoingMoveDetail.IsDetentioneSignatureVisible = false;
                        }
                    }

                }

            }
            else if (onGoingMoveDetail.CurrentState() == (int)Entity.Enums.MoveEvent.DestinationArrival)
            {
                if (detentionSignature.IsDetentionSigned && detentionSignature.MoveId == onGoingMoveDetail.ExternalMoveId)
                {
                    if (!onGoingMoveDetail.IsDetentioneSignatureVisible) return;
                    onGoingMoveDetail.IsDetentioneSignatureVisible = false;
                    _readMove.UpdateMove(onGoingMoveDetail);
                    return;
                }
                else if (onGoingMoveDetail.IsDetentioneSignatureVisible)
                {
                    return;
                }
                else
                {
                    if (!string.IsNullOrEmpty(onGoingMoveDetail.TimeArrivalDest))
                    {
                        string[] formats = { "MM/dd/yyyy HH:mm" };
                        var endDate = DateTime.MinValue;
                        DateTime.TryParseExact(onGoingMoveDetail.TimeArrivalDest, formats, CultureInfo.InvariantCulture, DateTimeStyles.None, out endDate);
                        if ((int)((DateTime.Now - endDate).TotalMinutes) >= 30)
                        {
                            onGoingMoveDetail.IsDetentioneSignatureVisible = true;
                        }
                        else
                        {
                            onGoingMoveDetail.IsDetentioneSignatureVisible = false;
                        }
                    }
                }

            }
            else
            {
                // Any state other than the two arrivals, including both departures, hides the
                // option.
                onGoingMoveDetail.IsDetentioneSignatureVisible = false;
            }
            _readMove.UpdateMove(onGoingMoveDetail);
        }

        /// <summary>
        /// Returns whether the retail eSignature is available for the destination move
        /// </summary>
        /// <returns>True if the retail eSignature is available.</returns>
        /// <param name="onGoingMove">Current Move.</param>
        public bool IsRetailESignatureAvailableForDestinationMove(BEMoveDetail onGoingMove)
        {
            // The retail record is read through an accessor with the same name as the detention
            // one. When there is no record, the option is unavailable.
            var retailESignature = _beRetailESignatureRepository.GetDetentionSignatureObject();
            if (retailESignature == null) return false;

            // A signature already captured for this same move makes the option unavailable. The
            // null-conditional access keeps a null move from throwing here; a null move falls
            // through to the final false.
            if (retailESignature.IsDetentionSigned && retailESignature.MoveId == onGoingMove?.ExternalMoveId) return false;
            else if (onGoingMove != null)
            {
                // Available only for work order type "DD", with the origin bill of lading
                // available and the move at destination arrival.
                if (!string.IsNullOrEmpty(onGoingMove.WorkOrderType) && onGoingMove.WorkOrderType == "DD" && onGoingMove.IsOriginBillOfLadingAvailable && onGoingMove.CurrentState() == (int)Entity.Enums.MoveEvent.DestinationArrival)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else return false;

        }

        /// <summary>
        /// Returns true only for a work order "OD" move at or past origin arrival whose Bill Of
        /// Lading send document exists and is not yet sent. The "&gt;=" test depends on the numeric
        /// order of the MoveEvent values. Cached documents are used first, and the remote fetch is
        /// the fallback.
        /// </summary>
        public async Task<bool> CheckBOLSendForRetailOriginMove(BEMoveDetail onGoingMoveRetail)
        {
            bool isBolrequired = false;
            if (onGoingMoveRetail != null && !string.IsNullOrEmpty(onGoingMoveRetail.WorkOrderType) && onGoingMoveRetail.WorkOrderType == "OD" && onGoingMoveRetail.CurrentState() >= (int)Entity.Enums.MoveEvent.OriginArrival)
            {
                //Getting the required documents from db.
                List<BeSendDocument> documentList = _beSendDocumentRepository.FindAll(n => n.Id == onGoingMoveRetail.ExternalMoveId).ToList();
                // Any cached entry for the move, even one without a BOL, stops the fetch. Only an
                // empty cache triggers GetRequiredDocuments.
                if (documentList != null && documentList.Count > 0)
                {
                    isBolrequired = IsBOLRequiredForOriginDray(documentList);
                }
                else
                {
                    isBolrequired = await GetRequiredDocuments(onGoingMoveRetail);
                }
            }
            else
            {
                isBolrequired = false;
            }
            return isBolrequired;
        }
        /// <summary>
        /// Takes the first document whose DocType is exactly "Bill Of Lading", compared
        /// case-sensitively, and ignores any later BOL entries. It returns true only when that
        /// document exists and WasSent is false. A null or empty list, or a list with no BOL, gives
        /// false.
        /// </summary>
        public bool IsBOLRequiredForOriginDray(List<BeSendDocument> documentList)
        {
            if (documentList != null && documentList.Count > 0)
            {
                BeSendDocument beSendDocument = documentList.Where(x => x.MoveDocuments != null && x.MoveDocuments.DocType == "Bill Of Lading").FirstOrDefault();
                if (beSendDocument != null && beSendDocument.MoveDocuments != null && !beSendDocument.MoveDocuments.WasSent)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Fetches the move's required document list, keeps the response in
        /// CurrentMoveRequiredDocList, and stores one BeSendDocument per entry under the move's
        /// ExternalMoveId. It then evaluates the BOL from the repository rather than from the
        /// response. bEMoveDetail must not be null, because its id is read before any check.
        /// </summary>
        public async Task<bool> GetRequiredDocuments(BEMoveDetail bEMoveDetail)
        {
            bool isBolrequired = false;
            //Check for required documents
            RequiredDocumentTask documentsListTask = new RequiredDocumentTask
            {
                ExternalMoveId = bEMoveDetail.ExternalMoveId
            };
            _logger.LogInfo(" CurrentMoveRequiredDocList  request");
            CurrentMoveRequiredDocList = await TaskManager.Current.ExecuteTaskAsync<BEScanStatusList>(documentsListTask);

            // Despite its name, this flag is true when the response carried no list. In that case
            // nothing is stored and the method returns false.
            var getFromRepository_RetailESignature = CurrentMoveRequiredDocList?.ScanStatusList == null;
            _logger.LogInfo($"getFromRepository_RetailESignature = {getFromRepository_RetailESignature}");

            if (!getFromRepository_RetailESignature)
            {
                // Each required document is stored under the passed move's id, which the lookup
                // below also uses. A document already marked scanned counts as
                // sent.
                foreach (DocumentScanStatus required in CurrentMoveRequiredDocList.ScanStatusList)
                {
                    _logger.LogInfo($"required = {required}");
                    BeSendDocument beSendDocument = new BeSendDocument();

                    MoveDocuments moveDocuments = new MoveDocuments
                    {
                        Name = required.DocumentType,
                        DocType = required.DocumentType,
                        WasSent = required.IsScanned
                    };

                    // Each entry is stored as a work order document named after its document type.
                    // Its scanned state becomes WasSent, so a BOL that is already scanned makes
                    // the check return false.
                    beSendDocument = new BeSendDocument
                    {
                        Id = bEMoveDetail.ExternalMoveId,
                        MoveDocuments = moveDocuments,
                        TypeSelector = SendDocumentTypeSelector.WorkOrder
                    };

                    _beSendDocumentRepository.Add(beSendDocument, true);
                }

                // The re-read picks up every stored document for this move id, including entries
                // that were there before this fetch, not just the ones added above.
                List<BeSendDocument> documentList = _beSendDocumentRepository.FindAll(n => n.Id == bEMoveDetail.ExternalMoveId).ToList();

                isBolrequired = IsBOLRequiredForOriginDray(documentList);
            }
            return isBolrequired;
        }

        /// <summary>
        /// Declared async void, so callers cannot await it, and its exceptions do not reach them.
        /// It acts only when the retail signature belongs to the move shown in DetailGeneral. If
        /// the stored ongoing move has already reached destination departure, it copies that move's
        /// destination times and detention flags into DetailGeneral, records its id, then finishes
        /// the move detail.
        /// </summary>
        private async void CheckForUIUpdateAfterRestailESignature()
        {
            var retailESignature = _beRetailESignatureRepository.GetDetentionSignatureObject();
            if (retailESignature == null) return;
            if (retailESignature.IsDetentionSigned && retailESignature.MoveId == DetailGeneral.ExternalMoveId)
            {
                GeofenceTallaVio.isValidScreen = false;
                Logger.Current.LogInfo($"Manual Event Update from MoveDetail : Event is {(int)Entity.Enums.MoveEvent.DestinationArrival}");
                BEMoveDetail move = _readMove.GetOnGoingMove();
                // A missing ongoing move, or one in any other state, leaves DetailGeneral
                // unchanged, and the geofence flag is only set back.
                if (move != null && move.CurrentState() == (int)Entity.Enums.MoveEvent.DestinationDeparture)
                {
                    DetailGeneral.TimeArrivalDest = move.TimeArrivalDest;
                    DetailGeneral.DestinationArrivalDateCopy = move.DestinationArrivalDateCopy;
                    DetailGeneral.DestinationDepartureDateCopy = move.DestinationDepartureDateCopy;
                    DetailGeneral.TimeDepartureDest = move.TimeDepartureDest;
                    DetailGeneral.DepartureDestConfirmed = move.DepartureDestConfirmed;
                    DetailGeneral.DepartureDestType = move.DepartureDestType;
                    DetailGeneral.DestinationEndTimeRequested = move.DestinationEndTimeRequested;
                    DetailGeneral.IsDetentioneSignatureVisible = move.IsDetentioneSignatureVisible;
                    DetailGeneral.IsDetentioneSignatureCaptured = move.IsDetentioneSignatureCaptured;
                    // The finished move's id is stored under this key before FinishMoveDetail
                    // runs.
                    _persistentStorageManager.AddValue("LAST FINISHED MANUAL MOVEID", move.ExternalMoveId);
                    await FinishMoveDetail();

                }
                // The geofence flag is set back only in the signed branch, the only place where it
                // was cleared.
                GeofenceTallaVio.isValidScreen = true;
            }

        }

        #region CONTAINER NUMBER
        public ICommand ContainerNumberUnFocusCommand => CreateCommand(OnContainerNumberUnFocus);

        /// <summary>
        /// When the container field loses focus, the peel pile validation runs.
        /// </summary>
        async Task OnContainerNumberUnFocus()
        {
            await ValidatePeelPile();
        }

        /// <summary>
        /// Warns about the pricing validation, clears the container number, marks the validation as
        /// failed, and saves the empty value with PeelPileValidation.
        /// </summary>
        async Task PrefixValidation()
        {
            await ShowOkAlert(AppResources.warning, AppResources.eqpPricingValidationErrorMessage);

            ContainerNumber = string.Empty;
            PepValidationFailed = true;
            SaveDetailGeneral(nameof(ContainerNumber), ContainerNumber, PeelPileValidation);
        }

        /// <summary>
        /// A number equal to the stored "PreviousEnteredConatinerNumber" skips the equipment
        /// request and is saved directly. Only result 3 stores the number there. For example, if
        /// "ABCU1234567" gets result 3, it is cleared, and re-entering it goes straight to the
        /// final save. Success and results 1, 2 and 101 empty the stored value.
        /// </summary>
        async Task MarketValidation()
        {
            PepValidationFailed = false;
            if (_persistentStorageManager.ReadValue<string>("PreviousEnteredConatinerNumber") != ContainerNumber)
            {
                Logger.Current.LogInfo("Equipment Validation : Market : Starts");
                BEResult resp = await EquipmentValidation();
                HandleResultEquipmentValidation(resp, () =>
                {
                    Logger.Current.LogInfo("Equipment Validation : Market : Success");
                    PepValidationFailed = false;
                    SaveDetailGeneral(nameof(ContainerNumber), ContainerNumber, PeelPileValidation);
                    _persistentStorageManager.AddValue("PreviousEnteredConatinerNumber", string.Empty);
                }, async () =>
                {
                    Logger.Current.LogInfo("Equipment Validation : Market : Failed");
                    // Results 1, 2 and 3 show the server message, clear the number and mark the
                    // validation as failed. Failure codes other than these and 101 do nothing in
                    // this callback, so the entered number is kept but not saved.
                    if (resp.Result == 1 || resp.Result == 2 || resp.Result == 3)
                    {
                        Logger.Current.LogInfo($"Error Code {resp.Result} ErrorMessage: {resp.ResultMessage}");
                        await ShowOkAlert(AppResources.warning, !string.IsNullOrEmpty(resp.ResultMessage) ? resp.ResultMessage : string.Empty);
                        if (resp.Result == 3)
                        {
                            _persistentStorageManager.AddValue("PreviousEnteredConatinerNumber", ContainerNumber);
                        }
                        else
                        {
                            _persistentStorageManager.AddValue("PreviousEnteredConatinerNumber", string.Empty);
                        }
                        ContainerNumber = string.Empty;
                        PepValidationFailed = true;
                        SaveDetailGeneral(nameof(ContainerNumber), ContainerNumber, PeelPileValidation);
                    }
                    else if (resp.Result == 101)
                    {
                        await ShowOkAlert(AppResources.warning, !string.IsNullOrEmpty(resp.ResultMessage) ? resp.ResultMessage : string.Empty);
                        ContainerNumber = string.Empty;
                        PepValidationFailed = true;
                        _persistentStorageManager.AddValue("PreviousEnteredConatinerNumber", string.Empty);
                        SaveDetailGeneral(nameof(ContainerNumber), ContainerNumber, PeelPileValidation);
                    }
                });
            }
            else
            {
                SaveDetailGeneral(nameof(ContainerNumber), ContainerNumber, PeelPileValidation);
            }
        }
        /// <summary>
        /// Sends an "EC" empty container task with the move ids, under a loading indicator that is
        /// disposed when the call returns. The number is split into a 4-character prefix, a
        /// 6-character serial and a check digit. For example, "ABCU1234567" gives "ABCU", "123456"
        /// and "7", while a 10-character value gets an empty check digit. Fewer than 10 characters
        /// makes Substring throw.
        /// </summary>
        async Task<BEResult> EquipmentValidation()
        {
            using (StartLoading(AppResources.LoadingMessage))
            {
                EmptyContainerTask task = new EmptyContainerTask();
                _webServiceCallingInfomationProvider.FillTaskDefinition(ref task);
                // The activity code and request are set after the shared fill, so these values are
                // the ones sent.
                task.ActivityCode = "EC";
                task.EmptyContainerRequest = new EmptyContainerRequest
                {
                    MoveId = DetailGeneral.MoveId,
                    ExternalMoveId = DetailGeneral.ExternalMoveId,
                    EmptyContainerPrefix = EmptyContainerNumber.Substring(0, 4),
                    EmptyContainerNumber = EmptyContainerNumber.Substring(4, 6),
                    EmptyContainerCheckDigit = (EmptyContainerNumber?.Length == 11) ? EmptyContainerNumber.Substring(10, 1) : ""
                };
                task.ExternalMoveId = DetailGeneral.ExternalMoveId;
                var result = await TaskManager.Current.TryExecuteOnline<BEResult>(task);
                return result;
            }
        }

        /// <summary>
        /// Accepting or declining the TRK code error both go to ResolveTRKCodeError; the two
        /// handlers differ only in the flag they pass.
        /// </summary>
        async Task OnTrkCodeErrorAccepted()
        {
            await ResolveTRKCodeError(true);
        }

        async Task OnTrkCodeErrorDeclined()
        {
            await ResolveTRKCodeError(false);
        }

        /// <summary>
        /// Compares the equipment number with the container number minus its last character, the
        /// check digit, so "ABCU1234567" matches "ABCU123456". An empty ContainerNumber makes
        /// Remove throw ArgumentOutOfRangeException.
        /// </summary>
        private bool MatchesContainerWithoutCheckDigit(BEPeelPile x)
        {
            return x.EquipmentNo == ContainerNumber.Remove(ContainerNumber.Length - 1);
        }
        /// <summary>
        /// Exact comparison, for equipment numbers stored with the check digit.
        /// </summary>
        private bool MatchesContainerNumber(BEPeelPile x)
        {
            return x.EquipmentNo == ContainerNumber;
        }

        #endregion
    }
}
