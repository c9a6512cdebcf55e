/*
 * Sends move events for the move detail screen to the server: stopping a bobtail move, fetching
 * the rail billing confirmation, restarting a move to resolve a TRK code error, and posting an
 * arrival or departure status. Each method builds a task object, lets
 * _webServiceCallingInfomationProvider fill it, sets move fields from DetailGeneral or from the
 * ongoing move read through _readMove, and runs it through TaskManager.Current. Results pass
 * through SessionHelper.SessionExpiryValidator, which can trigger HandleSessionExpiry, before the
 * outcome is acted on. Loading indicators are held in using blocks, so they close when the block
 * exits.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using BRIRALIX.Drayage.TallaVio.Mobile.Common;
using BRIRALIX.Drayage.TallaVio.Mobile.Domain.Tasks.OrderMoves;
using BRIRALIX.Drayage.TallaVio.Mobile.Domain.Tasks.RailBilling;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Infrastructure;
using Xamarin.Forms;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.BackgroundTasks;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.ViewModels;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.SendDocument;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Move;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Settings;
using BRIRALIX.Drayage.TallaVio.Mobile.ViewModels;
using BRIRALIX.Drayage.TallaVio.Mobile.Common.Constants;
using BRIRALIX.Drayage.TallaVio.Mobile.Helpers;
using BRIRALIX.Drayage.TallaVio.Mobile.Domain;
using System.Windows;
using BRIRALIX.Drayage.TallaVio.Mobile.Resources.Strings;
using Plugin.Geolocator;
using Plugin.Permissions.Abstractions;
using Plugin.Permissions;
using Xamarin.Essentials;
using System.Globalization;

namespace BRIRALIX.Drayage.TallaVio.Mobile.ViewModel.Move
{
    // This class map all information on the move detail view
    public partial class MoveDetailViewModel : RefreshMovesViewModel
    {
        /// <summary>
        /// Sends activity code STOPBM for the current move and hands the server result back to the
        /// caller as is; the return sits inside the using block, so the loading indicator closes
        /// only after the call completes.
        /// </summary>
        public async Task<BEResult> ChangeBobTailStatus()
        {
            using (var x = StartLoading(AppResources.ws_stop_progress_title))
            {
                var task = new ChangeMoveTask();
                // The task is passed by ref, so the call may replace the instance; the
                // move-specific fields are therefore set only after it.
                _webServiceCallingInfomationProvider.FillTaskDefinition(ref task);

                task.ActivityCode = "STOPBM";
                task.MoveId = DetailGeneral.MoveId;
                task.ExternalMoveId = DetailGeneral.ExternalMoveId;
                Logger.Current.LogInfo("MoveDetailViewModel::" + DetailGeneral.ExternalMoveId  + ":STOPBM");

                _appseeService.RecordScreenAction(DetailGeneral.ExternalMoveId + ": STOPBM STOP_MOVE_ACTION");

                return await TaskManager.Current.TryExecuteOnline<BEResult>(task);
            }
        }

        #region GoToConfirmRailbilling

        /// <summary>
        /// Asks the server for the rail billing confirmation of the current move and, for loaded
        /// moves, stores it on the move and tells the user whether one came back.
        /// </summary>
        public async Task GetConfirmRailbilling()
        {
            BEWayBill beResult = null;

            using (var x = StartLoading(AppResources.LoadingMessage))
            {
                // Record action for Appsee.
                _appseeService.RecordScreenAction(DetailGeneral.ExternalMoveId + ":CONFIRM_RAILBILLING_ACTION");

                var getConfirmRailbillingTask = new ConfirmRailBillingTask();
                _webServiceCallingInfomationProvider.FillTaskDefinition(ref getConfirmRailbillingTask);
                getConfirmRailbillingTask.ExternalMoveId = DetailGeneral.ExternalMoveId;
                getConfirmRailbillingTask.ShipmentId = DetailGeneral.ShipmentId;
                getConfirmRailbillingTask.LoadType = DetailGeneral.LoadType;
                getConfirmRailbillingTask.ContainerNo = DetailGeneral.GetContainerNumber();
                Logger.Current.LogInfo("MoveDetailViewModel::" + DetailGeneral.ExternalMoveId + ":GoToConfirmRailBilling ");

                // Record action for Appsee.
                _appseeService.RecordScreenAction(DetailGeneral.ExternalMoveId + ": GoToConfirmRailBilling CONFIRM_RAILBILLING_ACTION");

                beResult = await TaskManager.Current.ExecuteTaskAsync<BEWayBill>(getConfirmRailbillingTask);
            }

            // This check runs after the using block, so the loading indicator is already closed
            // when session expiry is handled.
            if (SessionHelper.SessionExpiryValidator(beResult))
            {
                Logger.Current.LogInfo("Autologin from MoveDetailViewModel::GetConfirmRailBilling");
                HandleSessionExpiry(true);
            }

            // Load types "E" and "MT" count as empty moves: the user gets an empty-move alert and
            // the server's way bill is not read at all. For example, LoadType "MT" shows
            // msg_alert_empty_move.
            if (DetailGeneral.LoadType.Equals("E") || DetailGeneral.LoadType.Equals("MT"))
                await ShowOkAlert(AppResources.msg_alert_tittle, AppResources.msg_alert_empty_move);
            else
            {
                // A non-empty RailBillConf is copied to DetailGeneral and persisted through
                // _readMove.UpdateMove before the way bill message is shown; a null or empty value
                // shows the error message and changes nothing.
                if (!string.IsNullOrEmpty(beResult.RailBillConf))
                {
                    DetailGeneral.RailBillConf = beResult.RailBillConf;
                    _readMove.UpdateMove(DetailGeneral);
                    ShowWayBillMessage(DetailGeneral);
                }
                else
                    ShowWayBillErrorMessage(DetailGeneral);
            }
        }

        #endregion

        #region resolve update TRK

        /// <summary>
        /// Restarts the move by sending STARTBM. Only RESULT_OK continues: the stored snooze time
        /// is cleared and the move is finished (isFinishEvent true, the default) or stopped. Any
        /// other result is only logged.
        /// </summary>
        public async Task ResolveTRKCodeError(bool isFinishEvent = true)
        {
            using (var x = StartLoading(AppResources.LoadingMessage))
            {
                Logger.Current.LogInfo("ResolveTRKCodeError::" + DetailGeneral.ExternalMoveId  + ":STARTBM");
                var task = new ChangeMoveTask();
                _webServiceCallingInfomationProvider.FillTaskDefinition(ref task);
                task.ActivityCode = "STARTBM";
                task.ExternalMoveId = DetailGeneral.ExternalMoveId;
                BEResult result = await TaskManager.Current.TryExecuteOnline<BEResult>(task);

                if (SessionHelper.SessionExpiryValidator(result))
                {
                    Logger.Current.LogInfo("Autologin from ResolveTRKCodeError::ChangeMoveTask");
                    HandleSessionExpiry(true);
                }

                if (result.Result == Constants.StatusCode.RESULT_OK)
                {
                    _persistentStorageManager.RemoveValue(AppConstants.LAST_SNOOZE_TIME_KEY);
                    Logger.Current.LogInfo("Resolved TRKCode Error.");

                    // Both follow-up processes are awaited inside the using block, so the loading
                    // indicator stays up until they complete.
                    if (isFinishEvent)
                        await FinishMoveProcess();
                    else
                        await StopMoveProcess();
                }
                else
                    Logger.Current.LogError(string.Format("Failed to resolve TRKCode 2 - {0} - {1} ", result.Result, result.ResultMessage));
            }
        }

        /// <summary>
        /// Marks the event for the ongoing move's current state as in transit, posts a status
        /// update stamped with newConfirmationDate, and returns true only when the server answers
        /// RESULT_OK or RESULT_WAITING.
        /// </summary>
        public async Task<bool> SendArriveDepartureWS()
        {
            bool sendOARequestRedirectHome = false;
            var detail = _readMove.GetOnGoingMove();
            // State to event mapping: empty origin sets StatusEventOA, empty destination
            // StatusEventOD, check out StatusEventDA, check in StatusEventDD. Any other state
            // changes no event, though the move is still saved below.
            switch (detail.CurrentState())
            {
                case Constants.MoveStatusValues.STATE_CHECK_EMPTY_ORIGIN:
                    detail.StatusEventOA = Constants.EventStatusValues.IN_TRANSIT;
                    break;
                case Constants.MoveStatusValues.STATE_CHECK_EMPTY_DESTINATION:
                    detail.StatusEventOD = Constants.EventStatusValues.IN_TRANSIT;
                    break;
                case Constants.MoveStatusValues.STATE_CHECK_OUT:
                    detail.StatusEventDA = Constants.EventStatusValues.IN_TRANSIT;
                    break;
                case Constants.MoveStatusValues.STATE_CHECK_IN:
                    detail.StatusEventDD = Constants.EventStatusValues.IN_TRANSIT;
                    break;
            }
            // Saved before the web call, so the in-transit status stays stored whatever the server
            // answers.
            _readMove.UpdateMove(detail);

            //Set Date Time 
            var activityDate = newConfirmationDate.ToString("yyyyMMdd");
            var activityTime = newConfirmationDate.ToString("HH:mm:ss");


            BEOrder beOrder = new BEOrder();
            var sendUpdateStatusOrderTask = new SendUpdateStatusOrderTask();
            _webServiceCallingInfomationProvider.FillTaskDefinition(ref sendUpdateStatusOrderTask);
            sendUpdateStatusOrderTask.Order = beOrder;
            // The order returned by GetDwellTimeBEOrder becomes the task's order, and the lines
            // that follow set their fields on that returned object.
            sendUpdateStatusOrderTask.Order = _readMove.GetDwellTimeBEOrder(detail, newConfirmationDate.ToString("MM/dd/yyyy HH:mm", CultureInfo.InvariantCulture));
            sendUpdateStatusOrderTask.Order.MoveId = detail.MoveId;
            sendUpdateStatusOrderTask.Order.ExternalMoveId = detail.ExternalMoveId;
            sendUpdateStatusOrderTask.Order.ActivityDate = activityDate;
            sendUpdateStatusOrderTask.Order.ActivityTime = activityTime;
            // The activity time zone is taken from the task's own Timezone value.
            sendUpdateStatusOrderTask.Order.ActivityTimeZone = sendUpdateStatusOrderTask.Timezone;
            sendUpdateStatusOrderTask.Order.ArriveDepartIndicator = detail.GetMoveArrivalDepartureIndicator();
            sendUpdateStatusOrderTask.Order.OriginDestinationIndicator = detail.GetMoveOriginDestinationIndicator();
            // No signer name, signature or late reason is sent with this event: empty strings and
            // 0.
            sendUpdateStatusOrderTask.Order.CustomerSignerName = string.Empty;
            sendUpdateStatusOrderTask.Order.Signature = 0;
            sendUpdateStatusOrderTask.Order.LateReasonCode = string.Empty;
            sendUpdateStatusOrderTask.ActivityCode = ActivityCode.GetActivityName(CodeUtils.ADType.Arrival, detail.GetActivityCode());
            sendUpdateStatusOrderTask.ExternalMoveId = detail.ExternalMoveId;
            //Send to WS
            BEResult result = await TaskManager.Current.TryExecuteOnline<BEResult>(sendUpdateStatusOrderTask);
            if (SessionHelper.SessionExpiryValidator(result))
            {
                Logger.Current.LogInfo("AutoLogin from SendDestinationDepartureWS");
                HandleSessionExpiry(false);
            }
            switch (result.Result)
            {
                case Constants.StatusCode.RESULT_OK:
                case Constants.StatusCode.RESULT_WAITING:
                    // The move is read again from storage instead of reusing detail before its
                    // destination fields are changed.
                    detail = _readMove.GetOnGoingMove();
                    // Save the date to the cache and use it on the next screen.
                    _persistentStorageManager.AddValue(AppConstants.SHARE_SAVE_DATE_HOUR, newConfirmationDate);
                    switch (detail.CurrentState())
                    {
                        case Constants.MoveStatusValues.STATE_CHECK_EMPTY_ORIGIN:
                        case Constants.MoveStatusValues.STATE_CHECK_EMPTY_DESTINATION:
                        case Constants.MoveStatusValues.STATE_CHECK_OUT:
                            break;
                        // Only the check-in state records a destination departure: both time
                        // fields get newConfirmationDate as MM/dd/yyyy HH:mm, the departure is
                        // marked confirmed with type 1, and the end-time request flag is cleared.
                        case Constants.MoveStatusValues.STATE_CHECK_IN:
                            detail.DestinationDepartureDateCopy = newConfirmationDate.ToString("MM/dd/yyyy HH:mm");
                            detail.TimeDepartureDest = newConfirmationDate.ToString("MM/dd/yyyy HH:mm");
                            detail.DepartureDestConfirmed = true;
                            detail.DepartureDestType = 1;
                            detail.DestinationEndTimeRequested = false;
                            break;
                    }
                    // Runs for every state, including those that changed nothing above.
                    _readMove.UpdateMove(detail);

                    sendOARequestRedirectHome = true;

                    break;
                // RESULT_ERROR shows the server's own message, any other code shows a generic
                // error; in both cases the method returns false.
                case Constants.StatusCode.RESULT_ERROR:
                    await ShowOkAlert(AppResources.error, result.ResultMessage);
                    break;
                default:
                    await ShowOkAlert(AppResources.error, AppResources.error_unrecognized);
                    break;
            }
            return sendOARequestRedirectHome;
        }
        #endregion
    }
}
