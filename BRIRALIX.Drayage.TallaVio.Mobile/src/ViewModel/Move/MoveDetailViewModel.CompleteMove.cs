/*
 * Finishes a drayage move by sending driver status events to the server and updating the locally
 * stored move record. SendFinishMoveEvent sends a FINBM change-move task, then hands
 * HandleResultBTT a delegate that closes the move locally and refreshes the move list, plus a
 * callback that calls ResolveTRKCodeError. CompleteButtonTapEvent works out how many of the four
 * stop events (origin arrival, origin departure, destination arrival, destination departure) are
 * still open. It then sends one status update per open event, re-reading the ongoing move from
 * _readMove before each one. Both methods share the stored move through _readMove and handle
 * server session expiry through SessionHelper and HandleSessionExpiry.
 */
using System;
using System.Threading.Tasks;
using TELDEVIA.Xamarin.Forms.Mvvm;
using TELDEVIA.Xamarin.Forms.Persistence.NoSQL.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Common.Constants;
using static BRIRALIX.Drayage.TallaVio.Mobile.Common.Constants.Constants.ActivityProcess;
using BRIRALIX.Drayage.TallaVio.Mobile.Common.Helpers;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Helpers;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.BackgroundTasks;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.ViewModels;
using System.Globalization;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Infrastructure;
using BRIRALIX.Drayage.TallaVio.Mobile.Resources.Strings;
using BRIRALIX.Drayage.TallaVio.Mobile.Domain.Tasks.OrderMoves;
using BRIRALIX.Drayage.TallaVio.Mobile.Common;
using BRIRALIX.Drayage.TallaVio.Mobile.Domain.Tasks;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.Tasks.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Domain.Tasks.MoveDetail;
using BRIRALIX.Drayage.TallaVio.Mobile.ViewModels;

namespace BRIRALIX.Drayage.TallaVio.Mobile.ViewModel.Move
{
    public partial class MoveDetailViewModel : RefreshMovesViewModel
    {
        /// <summary>
        /// Sends the FINBM activity for the given move and passes the outcome to HandleResultBTT;
        /// the local close-out work is in the loadingMove delegate, not in the direct path of this
        /// method.
        /// </summary>
        private async Task SendFinishMoveEvent(BEMoveDetail onGoingDetailGeneral)
        {
            // The delegate is built here but not run here; it is passed to HandleResultBTT below
            // together with the ResolveTRKCodeError callback.
            Func<Task> loadingMove = async delegate
            {
                // Clears the ongoing, current and start-button flags so the stored record no
                // longer counts as the active move.
                onGoingDetailGeneral.OnGoing = false;
                onGoingDetailGeneral.CurrentMove = false;
                onGoingDetailGeneral.ShowStartButtonInAssigned = false;
                // InvariantCulture keeps the finish time in the form MM/dd/yyyy HH:mm whatever the
                // device locale is.
                onGoingDetailGeneral.TimeFinishMove =
                    DateTime.Now.ToString("MM/dd/yyyy HH:mm", CultureInfo.InvariantCulture);
                onGoingDetailGeneral.MoveStatus = "C";
                // The move is persisted as status "C" before the refresh call, so the OrderMove
                // request below runs after the local record is already closed.
                _readMove.UpdateMove(onGoingDetailGeneral);
                ResetTractorSpeed();
                BEResult result = null;
                // The using block keeps the refreshing indicator up only while the OrderMove task
                // runs and the FinishMove operation is stored.
                using (StartLoading(AppResources.refreshing_moves))
                {
                    var task = new OrderMove();
                    _webServiceCallingInfomationProvider.FillTaskDefinition(ref task);
                    result = await TaskManager.Current.ExecuteTaskAsync(task);
                    _plannedMovesAction.StoreAcceptReject(Domain.Tasks.MoveDetail.AcceptRejectOperation.FinishMove);
                }

                // Result codes 1 and 99 from the refresh are handled here. An expired session
                // triggers auto-login; any other result with these codes shows the connection
                // error alert. Other codes need no further action.
                if (result.Result == 1 || result.Result == 99)
                {
                                if (SessionHelper.SessionExpiryValidator(result))
                                {
                                    Logger.Current.LogInfo("AutoLogin from MoveDetailViewModel::SendFinishMoveEvent::RefreshMove");
                                    HandleSessionExpiry(true);
                                }
                                else
                                {
                                    await ShowOkAlert(AppResources.error, AppResources.dialog_connection_message_error_auto);
                                }

                }        
            };

            // FillTaskDefinition fills the shared web-service call fields first; the activity code
            // and move identifiers are set after it.
            var changeMoveTask = new ChangeMoveTask();
            _webServiceCallingInfomationProvider.FillTaskDefinition(ref changeMoveTask);
            changeMoveTask.ActivityCode = "FINBM";
            changeMoveTask.MoveId = onGoingDetailGeneral.MoveId;
            changeMoveTask.ExternalMoveId = onGoingDetailGeneral.ExternalMoveId;

            Logger.Current.LogInfo("MoveDetailViewModel::SendFinishMoveEvent " + onGoingDetailGeneral.ExternalMoveId + ":FINBM");
            _appseeService.RecordScreenAction(onGoingDetailGeneral.ExternalMoveId + ": FINBM FINISH_MOVE_ACTION");

            // TryExecuteOnline is awaited, so the result is available for both the session check
            // and HandleResultBTT.
            var finishResult = await TaskManager.Current.TryExecuteOnline(changeMoveTask);

            // Auto-login is triggered on an expired session, but the result still goes on to
            // HandleResultBTT below.
            if (SessionHelper.SessionExpiryValidator(finishResult))
            {
                Logger.Current.LogInfo("Autologin from MoveDetailViewModel::SendFinishMoveEvent");
                HandleSessionExpiry(true);
            }

            await HandleResultBTT(finishResult, loadingMove, async () => await ResolveTRKCodeError(true));
        }

        #region Commands

        /// <summary>
        /// Sends a status update for each stop event still open on the ongoing move, in order, and
        /// confirms each one locally when the server accepts it. Returns early if there is no
        /// ongoing move.
        /// </summary>
        public async Task CompleteButtonTapEvent()
        {
            var statusDate = string.Empty;
            var statusTime = string.Empty;
            var statusSummary = 0;

            using (StartLoading(AppResources.LoadingMessage))
            {
                Logger.Current.LogInfo("CompleteButtonTapEvent : BobtailMove");
                // All four event times come from this single timestamp and are spaced one minute
                // apart. With a 10:00 tap, the times are OA 10:01, OD 10:02, DA 10:03 and DD
                // 10:04, so the events keep their order.
                newConfirmationDate = DateTime.Now;
                var newPlacingDateOrigin = newConfirmationDate.AddMinutes(1);
                var newConnectionDateOrigin = newConfirmationDate.AddMinutes(2);

                var newPlacingDateDestination = newConfirmationDate.AddMinutes(3);
                var newConnectionDateDestination = newConfirmationDate.AddMinutes(4);                
                userData = _userRepository.FindByKey("UserName");

                // This first read is used only to count the remaining events; the loop reads the
                // move again on every pass.
                var moveDetailTRK = _readMove.GetOnGoingMove();
                if (moveDetailTRK == null)
                    return;

                // statusSummary is the number of passes the loop makes. A move at origin arrival
                // needs all 4 events, and one at destination departure needs only 1. Any other
                // state leaves it at 0, so nothing is sent.
                if (moveDetailTRK.CurrentState().Equals(OriginArrival))
                    statusSummary = 4;
                else if (moveDetailTRK.CurrentState().Equals(OriginDeparture))
                    statusSummary = 3;
                else if (moveDetailTRK.CurrentState().Equals(DestinationArrival))
                    statusSummary = 2;
                else if (moveDetailTRK.CurrentState().Equals(DestinationDeparture))
                    statusSummary = 1;

                for (int i = 0; i < statusSummary; i++)
                {
                    // Reloading the move here lets each pass see the state saved by the pass
                    // before it. For example, starting at origin departure gives 3 passes that
                    // target OD, DA and DD, as long as each pass confirms its event.
                    DetailGeneral = _readMove.GetOnGoingMove();
                    if (DetailGeneral != null)
                    {
                        // The event for the current state is marked Pending, and the date
                        // (yyyyMMdd) and time (HH:mm:ss) strings for the server request are picked
                        // from the matching pre-computed timestamp.
                        switch (DetailGeneral.CurrentState())
                        {
                            case OriginArrival:
                                Logger.Current.LogInfo("CompleteButtonTapEvent : BobtailMove: OA : Pending");
                                DetailGeneral.StatusEventOA = (int)EventActionStatus.Pending;
                                statusDate = newPlacingDateOrigin.ToString("yyyyMMdd");
                                statusTime = newPlacingDateOrigin.ToString("HH:mm:ss");
                                break;
                            case OriginDeparture:
                                Logger.Current.LogInfo("CompleteButtonTapEvent : BobtailMove: OD: Pending");
                                DetailGeneral.StatusEventOD = (int)EventActionStatus.Pending;
                                statusDate = newConnectionDateOrigin.ToString("yyyyMMdd");
                                statusTime = newConnectionDateOrigin.ToString("HH:mm:ss");
                                break;
                            case DestinationArrival:
                                Logger.Current.LogInfo("CompleteButtonTapEvent : BobtailMove: DA: Pending");
                                DetailGeneral.StatusEventDA = (int)EventActionStatus.Pending;
                                statusDate = newPlacingDateDestination.ToString("yyyyMMdd");
                                statusTime = newPlacingDateDestination.ToString("HH:mm:ss");
                                break;
                            case DestinationDeparture:
                                Logger.Current.LogInfo("CompleteButtonTapEvent : BobtailMove: DD: Pending");
                                DetailGeneral.StatusEventDD = (int)EventActionStatus.Pending;
                                statusDate = newConnectionDateDestination.ToString("yyyyMMdd");
                                statusTime = newConnectionDateDestination.ToString("HH:mm:ss");
                                break;
                        }
                        // The Pending status is saved before the request is sent.
                        _readMove.UpdateMove(DetailGeneral);
                        var order = new BEOrder();
                        var task = new SendUpdateStatusOrderTask();
                        _webServiceCallingInfomationProvider.FillTaskDefinition(ref task);
                        task.Order = order;
                        task.Order = new BEOrder();
                        task.Order.MoveId = DetailGeneral.MoveId;
                        task.Order.ExternalMoveId = DetailGeneral.ExternalMoveId;
                        task.Order.ActivityDate = statusDate;
                        task.Order.ActivityTime = statusTime;
                        // The time zone comes from the task itself, which FillTaskDefinition has
                        // already filled.
                        task.Order.ActivityTimeZone = task.Timezone;
                        task.Order.ArriveDepartIndicator = DetailGeneral.GetMoveArrivalDepartureIndicator();
                        task.Order.OriginDestinationIndicator = DetailGeneral.GetMoveOriginDestinationIndicator();
                        task.Order.CustomerSignerName = string.Empty;
                        task.Order.Signature = 0;
                        task.Order.LateReasonCode = string.Empty;
                        // The activity name comes from the move's current activity code, looked up
                        // in the TRK activity code table.
                        task.ActivityCode = BRIRALIX.Drayage.TallaVio.Mobile.Common.Constants.ActivityCode.GetActivityName(CodeUtils.ADType.TRKActivityCode, DetailGeneral.GetActivityCode());
                        task.ExternalMoveId = DetailGeneral.ExternalMoveId;

                        var result = await TaskManager.Current.TryExecuteOnline(task);

                        // On an expired session, HandleSessionExpiry is called with false here,
                        // while SendFinishMoveEvent passes true. In both cases the loop goes on to
                        // check the result code.
                        if (SessionHelper.SessionExpiryValidator(result))
                        {
                            Logger.Current.LogInfo("AutoLogin from SendUpdateStatusDriver");
                            HandleSessionExpiry(false);
                        }

                        
                        switch (result.Result)
                        {
                            // Code 1 shows the server's own message. The event stays unconfirmed,
                            // so a later pass can target the same state again.
                            case 1:
                                await ShowOkAlert(AppResources.error, result.ResultMessage);
                                break;
                            // Codes 0, 101, 102 and 99 are all treated as accepted. The event is
                            // then confirmed locally with the same timestamp that was sent.
                            case 0:
                            case 101:
                            case 102:
                            case 99:
                                _logger.LogInfo($"SendUpdateStatusDriver :: {DetailGeneral.GetMoveOriginDestinationIndicator() + DetailGeneral.GetMoveArrivalDepartureIndicator()} :: {result.Result} :: {result.ResultMessage}");

                                // The move is read again because the Pending update above changed
                                // the stored copy.
                                DetailGeneral = _readMove.GetOnGoingMove();
                                // ShareSaveDateHour stores the base tap time, not the offset time
                                // of this particular event.
                                _persistentStorageManager.AddValue("ShareSaveDateHour", newConfirmationDate);

                                // Each branch writes the confirmed time in MM/dd/yyyy HH:mm to
                                // both the copy field and the displayed time. It also sets the
                                // confirmed flag, marks the event as a driver event and clears the
                                // requested flag.
                                switch (DetailGeneral.CurrentState())
                                {
                                    case OriginArrival:
                                        // Confirmed Dates
                                        DetailGeneral.OriginArrivalDateCopy = newPlacingDateOrigin.ToString("MM/dd/yyyy HH:mm");
                                        DetailGeneral.TimeArrivalOrig = newPlacingDateOrigin.ToString("MM/dd/yyyy HH:mm");

                                        // Confirmed flags
                                        DetailGeneral.ArrivalOrigConfirmed = true;

                                        // Confirmed by the driver
                                        DetailGeneral.ArrivalOrigType = (int)EventActionType.DriverEvent;

                                        // Requested flags
                                        DetailGeneral.OriginArrivalTimeRequested = false;
                                        // For an arrival, the stored origin geofence data is also
                                        // cleared.
                                        DetailGeneral.GeofenceDataOriginXY = null;

                                        Logger.Current.LogInfo("CompleteButtonTapEvent : BobtailMove: OA : UpdatingRepository");
                                        break;
                                    case OriginDeparture:
                                        // Confirmed Dates
                                        DetailGeneral.OriginDepartureDateCopy = newConnectionDateOrigin.ToString("MM/dd/yyyy HH:mm");
                                        DetailGeneral.TimeDepartureOrig = newConnectionDateOrigin.ToString("MM/dd/yyyy HH:mm");

                                        // Confirmed flags
                                        DetailGeneral.DepartureOrigConfirmed = true;

                                        // Confirmed by the driver
                                        DetailGeneral.DepartureOrigType = (int)EventActionType.DriverEvent;

                                        // Requested flags
                                        DetailGeneral.OriginDepartTimeRequested = false;

                                        Logger.Current.LogInfo("CompleteButtonTapEvent : BobtailMove: OD : UpdatingRepository");
                                        break;
                                    case DestinationArrival:
                                        // Confirmed Dates
                                        DetailGeneral.DestinationArrivalDateCopy = newPlacingDateDestination.ToString("MM/dd/yyyy HH:mm");
                                        DetailGeneral.TimeArrivalDest = newPlacingDateDestination.ToString("MM/dd/yyyy HH:mm");

                                        // Confirmed flags
                                        DetailGeneral.ArrivalDestConfirmed = true;

                                        // Confirmed by the driver
                                        DetailGeneral.ArrivalDestType = (int)EventActionType.DriverEvent;

                                        // Requested flags
                                        DetailGeneral.DestinationArrivalTimeRequested = false;
                                        // As with origin arrival, the stored destination geofence
                                        // data is also cleared.
                                        DetailGeneral.GeofenceDataDestinationXY = null;

                                        Logger.Current.LogInfo("CompleteButtonTapEvent : BobtailMove: DA : UpdatingRepository");
                                        break;
                                    case DestinationDeparture:
                                        // Confirmed Dates
                                        DetailGeneral.DestinationDepartureDateCopy = newConnectionDateDestination.ToString("MM/dd/yyyy HH:mm");
                                        DetailGeneral.TimeDepartureDest = newConnectionDateDestination.ToString("MM/dd/yyyy HH:mm");

                                        // Confirmed flags
                                        DetailGeneral.DepartureDestConfirmed = true;

                                        // Confirmed by the driver
                                        DetailGeneral.DepartureDestType = (int)EventActionType.DriverEvent;

                                        // Requested flags
                                        DetailGeneral.DestinationEndTimeRequested = false;

                                        // Only destination departure, the last event of the move,
                                        // records its external id as the last manually finished
                                        // move.
                                        _persistentStorageManager.AddValue("LAST FINISHED MANUAL MOVEID", DetailGeneral.ExternalMoveId);

                                        Logger.Current.LogInfo("CompleteButtonTapEvent : BobtailMove: DD : UpdatingRepository");
                                        break;
                                }
                                _readMove.UpdateMove(DetailGeneral);
                                // changeTime is set only when the server accepts the event.
                                changeTime = true;
                                break;
                            default:
                                // Any code not listed above shows a generic error and leaves the
                                // event unconfirmed.
                                await ShowOkAlert(AppResources.error, AppResources.error_unrecognized);
                                break;
                        }
                        // UpdateAfterTransaction runs after every pass, whatever the result code
                        // was.
                        await UpdateAfterTransaction(true);
                    }
                    else
                    {
                        // Stops all remaining passes as soon as there is no ongoing move left to
                        // update.
                        return;
                    }
                }
            }
        }
        #endregion
    }
}
