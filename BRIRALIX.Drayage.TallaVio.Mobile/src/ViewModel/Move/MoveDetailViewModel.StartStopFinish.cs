/*
 * Drives the start, stop, finish and rail-billing actions of the move detail screen, and reloads
 * the shown move after each one. Starting asks for confirmation (enforcing move order when
 * contiguity or a trip number applies), calls StartTheMove and then reloads. Stopping may mark the
 * move paused or refuse a retail move before the base stop runs. Finishing sends the finish
 * transaction, marks the move completed locally and reloads. UpdateAfterTransaction is the shared
 * reload step: it re-reads DetailGeneral from local storage, rebuilds the toolbar and can
 * auto-finish a move in the Finish state, which calls back into the finish path. DetailGeneral,
 * the MoveHelper flags and GeofenceTallaVio.isValidScreen are the state these methods share.
 */
using System;
using System.Threading.Tasks;
using BRIRALIX.Drayage.TallaVio.Mobile.Domain.LocalServices;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.Constant;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.MoveDetail;
using BRIRALIX.Drayage.TallaVio.Mobile.Helpers;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Infrastructure;
using BRIRALIX.Drayage.TallaVio.Mobile.Message;
using BRIRALIX.Drayage.TallaVio.Mobile.Resources.Strings;
using BRIRALIX.Drayage.TallaVio.Mobile.Services;
using BRIRALIX.Drayage.TallaVio.Mobile.ViewModel.Obsalia;
using BRIRALIX.Drayage.TallaVio.Mobile.ViewModels;
using Xamarin.Forms;

namespace BRIRALIX.Drayage.TallaVio.Mobile.ViewModel.Move
{
    public partial class MoveDetailViewModel : RefreshMovesViewModel
    {
        /// <summary>
        /// Being async void, the caller cannot await the alert and continues as soon as it opens.
        /// The message joins three resource parts around RailBillConf and ExternalMoveId, and RO
        /// users get the ro_ variant of the middle part.
        /// </summary>
        private async void ShowWayBillMessage(BEMoveDetail moveTem)
        {
            string message = AppResources.msg_alert_railbillconfirmation_bien_1 + " " + moveTem.RailBillConf + " " +
                (userData.IsROUser ? AppResources.ro_msg_alert_railbillconfirmation_bien_2 : AppResources.msg_alert_railbillconfirmation_bien_2) + " " + moveTem.ExternalMoveId + " " + AppResources.msg_alert_railbillconfirmation_bien_3;
            await ShowOkAlert(AppResources.msg_alert_tittle, message);
        }

        private async void ShowWayBillErrorMessage(BEMoveDetail moveTem)
        {
            // A move with no ShipmentId gets the "doesn't need" message formatted with
            // ExternalMoveId, and no billing-error text is built.
            if (string.IsNullOrEmpty(moveTem.ShipmentId))
            {
                await ShowOkAlert(AppResources.msg_alert_tittle, string.Format((userData.IsROUser ? AppResources.ro_msg_alert_move_doesnt_need : AppResources.msg_alert_move_doesnt_need), moveTem.ExternalMoveId));
            }
            else
            {
                string message = string.Empty;
                if (!userData.IsROUser)
                {
                    // For non-RO users, IsMoveShipmentIdAS400 chooses between the must-call text
                    // and the standard failure text. Both are joined around ExternalMoveId.
                    message = moveTem.IsMoveShipmentIdAS400()
                      ? AppResources.msg_alert_must_call_1 + " " + moveTem.ExternalMoveId + " " + AppResources.msg_alert_must_call_2
                      : AppResources.msg_alert_railbillconfirmation_mal_1 + " " + moveTem.ExternalMoveId + " " + AppResources.msg_alert_railbillconfirmation_mal_2;
                }
                else
                {
                    // RO users always get the ro_ first part paired with the shared second part,
                    // whatever the shipment id format.
                    message = AppResources.ro_msg_alert_railbillconfirmation_mal_1 + " " + moveTem.ExternalMoveId + " " + AppResources.msg_alert_railbillconfirmation_mal_2;
                }

                await ShowOkAlert(AppResources.msg_alert_tittle, message);
            }
        }

        /// <summary>
        /// Sends the finish transaction and checks the result for session expiry. The expiry branch
        /// does not return, so HandleResultBTT still receives the same result afterwards.
        /// </summary>
        private async Task FinishMoveProcess()
        {
            var result = await SendTaskFinishMoveDetail();
            if (SessionHelper.SessionExpiryValidator(result))
            {
                Logger.Current.LogInfo("Autologin from MoveDetailViewModel::FinishMoveProcess");
                HandleSessionExpiry(true);
            }
            // Success reloads the move. A failure goes to ResolveTRKCodeError.
            await HandleResultBTT(result, async () =>
            {
                // The move is finished here too before the reload; still current in the Finish
                // state, the reload would auto-finish it and send FINBM again, without end.
                DetailGeneral.OnGoing = DetailGeneral.CurrentMove = false;
                DetailGeneral.MoveStatus = MoveStatus.Completed;
                // The invariant culture keeps the '/' and ':' separators fixed whatever the device
                // locale, giving month/day/year with a 24-hour time.
                DetailGeneral.TimeFinishMove = DateTime.Now.ToString("MM/dd/yyyy HH:mm", System.Globalization.CultureInfo.InvariantCulture);
                _readMove.UpdateMove(DetailGeneral);
                // Recomputed after the update so the stored flag reflects whether any move is
                // still ongoing now that this one is completed.
                _persistentStorageManager.AddValue("OnGoingExists", _readMove.GetOnGoingMove() != null);
                await UpdateAfterTransaction();
            }, async () => { await ResolveTRKCodeError(); });
        }

        /// <summary>
        /// Does nothing while LockManualUpdate is set; UpdateAfterTransaction reloads that flag
        /// from storage. Geofence handling is marked invalid for the duration of the manual
        /// transition and re-enabled at the end.
        /// </summary>
        private async Task GoToADConfirmation(DETAIL_BUTTON_STATE currentMove)
        {
            if (LockManualUpdate)
            {
                return;
            }
            GeofenceTallaVio.isValidScreen = false;

            Logger.Current.LogInfo($"Manual Event Update from MoveDetail : Event is {currentMove}");
            // The transition runs only when the move's current state equals the requested button
            // state; otherwise only the geofence flag toggles.
            if (DetailGeneral.CurrentState() == (int)currentMove)
            {
                // Set before MoveStateTransition so the reload can run once the manual update
                // completes.
                ActionCompletedADManual = async () =>
                {
                    await UpdateAfterTransaction();
                };
                RefreshTask();
                await MoveStateTransition();
            }

            GeofenceTallaVio.isValidScreen = true;
        }

        /// <summary>
        /// Clears both the geofence screen flag and MoveHelper.IsEventBusy so a denied action does
        /// not block later events.
        /// </summary>
        private void ActionDenied()
        {
            GeofenceTallaVio.isValidScreen = true;
            MoveHelper.IsEventBusy = false;
            _logger.LogInfo($"IsEventBusy ({this}): {MoveHelper.IsEventBusy}");
        }

        private async void GoToConfirmRailBilling()
        {
            // LoadType must be non-null here, since Equals is called on it. Load types B, BT, C
            // and CHOW cannot confirm rail billing.
            if (DetailGeneral.LoadType.Equals("B") || DetailGeneral.LoadType.Equals("BT") ||
                    DetailGeneral.LoadType.Equals("C") || DetailGeneral.LoadType.Equals("CHOW"))
            {
                await ShowOkAlert(AppResources.msg_alert_tittle, AppResources.msg_alert_not_allowed);
            }
            else if (!string.IsNullOrEmpty(DetailGeneral.RailBillConf))
            {
                // A stored RailBillConf means billing was already confirmed, so the existing
                // confirmation is shown instead of requesting a new one.
                ShowWayBillMessage(DetailGeneral);
            }
            else
            {
                await GetConfirmRailbilling();
            }
        }

        private async void GoToRouteDetails()
        {
            // The route details screen gets the same DetailGeneral instance this screen holds.
            await _navigator.PushAsync<RouteMoveDetailsViewModel>(vm =>
            {
                vm.DetailGeneral = DetailGeneral;
            });
        }

        /// <summary>
        /// Returns true at once when already confirmed. If another move is next in sequence, the
        /// user is asked about that move instead; answering yes swaps DetailGeneral to it, so the
        /// caller starts that move. For example, opening move B while move A comes first and
        /// answering yes makes DetailGeneral move A. A null next move or one with the same id gets
        /// the normal start prompt.
        /// </summary>
        private async Task<bool> ShowStartMoveAlertAsync(BEMoveDetail nextMoveToStart, bool isAlreadyConfirmed)
        {
            if (isAlreadyConfirmed)
            {
                return true;
            }

            var startMoveConfirmationMessage = string.Format(AppResources.dialog_sm_message, DetailGeneral.ExternalMoveId);
            bool confirmationResult = true;
            if (nextMoveToStart != null && DetailGeneral.ExternalMoveId != nextMoveToStart.ExternalMoveId)
            {
                confirmationResult = await ShowYesNoAlert(AppResources.dialog_sm_title, string.Format(AppResources.msg_cannot_start_move_out_of_sequence, nextMoveToStart.ExternalMoveId));
                if (confirmationResult)
                {
                    DetailGeneral = nextMoveToStart;
                }
            }
            else
            {
                confirmationResult = await ShowYesNoAlert(AppResources.dialog_sm_title, startMoveConfirmationMessage);
            }
            return confirmationResult;
        }

        private async Task StartMoveDetail(bool isAlreadyConfirmed)
        {
            // The shared in-progress flag is set before the first await, so a second tap returns
            // here. Each of the three exit paths below resets it to false.
            if (MoveHelper.IsStartActionInProgress)
                return;

            MoveHelper.IsStartActionInProgress = true;
            // Contiguity is read from storage on every start, so a changed setting takes effect
            // without reopening the screen.
            isContiguous = _persistentStorageManager.ReadValue<bool>("IS_CONTIGUITY_ENFORCED");

            var confirmationResult = true;
            // With contiguity the order check uses the first move of the day; without it, a move
            // with a TripNo is checked against the first tripped move for its day; other moves get
            // a plain prompt. When isAlreadyConfirmed is true no branch runs and
            // confirmationResult stays true.
            if (isContiguous && !isAlreadyConfirmed)
            {
                var nextMoveToStart = _readMove.GetFirstMoveOfTheDay();
                confirmationResult = await ShowStartMoveAlertAsync(nextMoveToStart, isAlreadyConfirmed);
            }
            else if (!isContiguous && !string.IsNullOrEmpty(DetailGeneral.TripNo) && !isAlreadyConfirmed)
            {
                var nextMoveToStart = _readMove.GetFirstTrippedMoveForTheDay(DetailGeneral);
                confirmationResult = await ShowStartMoveAlertAsync(nextMoveToStart, isAlreadyConfirmed);
            }
            else if(!isAlreadyConfirmed)
            {
                var startMoveConfirmationMessage = string.Format(AppResources.dialog_sm_message, DetailGeneral.ExternalMoveId);
                confirmationResult = await ShowYesNoAlert(AppResources.dialog_sm_title, startMoveConfirmationMessage);
            }

            if (!confirmationResult)
            {
                MoveHelper.IsStartActionInProgress = false;
                return;
            }

            // The loading indicator is disposed only after the start, the reload and any route
            // selection push.
            using (StartLoading(AppResources.LoadingMessage))
            {
                var startResult = await StartTheMove(DetailGeneral, true);
                // A denied start or a download error skips the reload; any other result continues.
                if (startResult.Result.Equals(TaskBackgroundTaskResult.StartMoveDenied) || startResult.Result.Equals(TaskBackgroundTaskResult.ErrorDownloading))
                {
                    MoveHelper.IsStartActionInProgress = false;
                    return;
                }

                await UpdateAfterTransaction();

                // After a Obsalia start, the route selection screen opens, and the move is
                // reloaded again once a route is chosen.
                if (DetailGeneral.IsObsalia)
                    await _navigator.PushAsync<SelectRouteViewModel>(x =>
                    {
                        x.DetailGeneral = DetailGeneral;
                        x.ActionRouteSelection = async () =>
                        {
                            await UpdateAfterTransaction();
                        };
                    });
            }

            MoveHelper.IsStartActionInProgress = false;
        }

        private async Task StopMoveDetail()
        {
            var alertMessageString = string.Format(AppResources.dialog_cm_message, DetailGeneral.ExternalMoveId);
            // Nothing happens unless the user confirms the stop.
            if (await ShowYesNoAlert(AppResources.dialog_cm_title, alertMessageString))
            {
                var stopRetailMoves = _persistentStorageManager.ReadValue<bool>("StopRetailMoves");
                // A state above 1000, saved rail billing or a container, chassis or empty request
                // means the move has progressed. Such a retail move is refused unless
                // StopRetailMoves is set; any other such move is marked IsPaused before stopping.
                if (DetailGeneral.CurrentState() > 1000 ||
                    DetailGeneral.EnterRailBillingSaved == 1 ||
                    DetailGeneral.ContainerChassisRequested == 1 ||
                    DetailGeneral.EmptyContainerRequested == 1 )
                {
                    if (DetailGeneral.IsRetailMove && !stopRetailMoves)
                    {
                        // string.Format with no arguments returns the resource text unchanged.
                        alertMessageString = string.Format(AppResources.dialog_cm_error_retailMove);
                        await ShowOkAlert(AppResources.msg_alert_tittle, alertMessageString);
                        return;
                    }
                    else
                    {
                        DetailGeneral.IsPaused = true;
                    }
                }

                await StopMoveProcess();
            }
        }

        private async Task StopMoveProcess()
        {
            // The base class's stop sends STOPBM and, on success, holds the move stopped and
            // refreshes the moves; the screen is then reloaded.
            await StopMoveProcess(DetailGeneral);
            await UpdateAfterTransaction();
        }

        private async Task FinishMoveDetail()
        {
            // Outside the Finish state only an error is logged, with ExternalMoveId appended
            // straight after the message, and no alert is shown.
            if (DetailGeneral.CurrentState() != (int)MoveDetailState.Finish)
            {
                var message = string.Format(AppResources.act_move_details_cant_finish_move);
                _logger.LogError("FinishMoveDetail: " + AppResources.act_move_details_cant_finish_move + DetailGeneral.ExternalMoveId);
            }
            else
            {

                Logger.Current.LogInfo("####### FinishMoveProcess from MoveDetailViewModel::FinishMoveDetail() -- PRO# " + DetailGeneral.ExternalMoveId);
                _appseeService.RecordScreenAction($"{DetailGeneral.ExternalMoveId}: Manual FINISH_MOVE_ACTION");
                // Reached both from manual finish and from AutoFinishMove.
                await FinishMoveProcess();
            }
        }

        /// <summary>
        /// Performs a new request for Move Details after performing a transaction
        /// </summary>
        private async Task UpdateAfterTransaction(bool isAutoFinishRequired = true)
        {
            CleanLabels();
            GeofenceTallaVio.isValidScreen = true;

            // Re-reading by ExternalMoveId picks up whatever the transaction wrote. A null result
            // leaves DetailGeneral null and skips the rest of the reload.
            DetailGeneral = _readMove.GetMoveById(DetailGeneral.ExternalMoveId);

            if (DetailGeneral == null)
                return;

            // Any one of the three purchase order numbers is enough.
            PurchaseOrderExists = !string.IsNullOrEmpty(DetailGeneral.PurchaseOrderNumber1) ||
                                     !string.IsNullOrEmpty(DetailGeneral.PurchaseOrderNumber2) ||
                                     !string.IsNullOrEmpty(DetailGeneral.PurchaseOrderNumber3);

            LockManualUpdate = _persistentStorageManager.ReadValue<bool>(ViewConstants.LOCK_MANUAL_UPDATES);

            if (DetailGeneral.IsRetailMove)
            {
                // For retail moves the BOL check and the e-signature availability are recomputed,
                // and the flag is persisted with the move.
                IsBOLRequired = await CheckBOLSendForRetailOriginMove(DetailGeneral);
                var shouldDisplay = IsRetailESignatureAvailableForDestinationMove(DetailGeneral);
                DetailGeneral.IsRetailESignatureAvailable = shouldDisplay;
                _readMove.UpdateMove(DetailGeneral);
            }

            var toolBarItemService = new ToolBarItemService();
            DetailOption = toolBarItemService.GetAvailableOptions(DetailGeneral, _persistentStorageManager, _userRepository);
            LstTools = await LstToolItems(DetailOption);
            // Subscribers to "Send" get the rebuilt toolbar list.
            MessagingCenter.Send(new TickedMessage(), "Send", LstTools);

            LoadComponent();

            if (string.IsNullOrEmpty(ContainerNumber))
            {
                // Without a container number the peel-pile and selection state are cleared.
                PeelPileValidation = false;
                IsSelected = false;
            }

            // Callers pass false to reload without auto-finishing. AutoFinishMove only acts while
            // CurrentMove is true, which FinishMoveProcess clears before its own reload.
            if (DetailGeneral.CurrentState() == (int)MoveDetailState.Finish && isAutoFinishRequired)
            {
                await AutoFinishMove();
            }

            // DetailGeneral may have been replaced by the reload inside the auto-finish, so these
            // status checks use the latest stored move. For any status other than these five
            // codes, the detention e-signature check runs for non-retail moves not already showing
            // it; otherwise the signature is hidden and saved.
            if(DetailGeneral.MoveStatus != "C" && DetailGeneral.MoveStatus != "F"
                && DetailGeneral.MoveStatus != "D" && DetailGeneral.MoveStatus != "E"
                && DetailGeneral.MoveStatus != "T")
            {
                if (!DetailGeneral.IsRetailMove && !DetailGeneral.IsDetentioneSignatureVisible)
                {
                    CheckForDetentionESignature(DetailGeneral);
                }
            }
            else
            {
                DetailGeneral.IsDetentioneSignatureVisible = false;
                _readMove.UpdateMove(DetailGeneral);
            }
        }

        private async Task AutoFinishMove()
        {
            // The log line is written after the finish returns, whether or not the finish
            // transaction succeeded.
            if (DetailGeneral.CurrentMove)
            {
                await FinishMoveDetail();
                Logger.Current.LogInfo($"####### AutoFinishMoveProcess after manual dest departure -- PRO# {DetailGeneral.ExternalMoveId} - {DetailGeneral.SequenceNo}");
            }
        }
    }
}
