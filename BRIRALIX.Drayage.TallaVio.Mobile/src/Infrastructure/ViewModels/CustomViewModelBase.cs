/*
 * Serves as the shared base for move screens. It wraps alerts and permission checks, turns service
 * result codes into callbacks, and drives the start, stop and finish of a move through
 * ChangeMoveTask requests with activity codes STARTBM, STOPBM and FINBM. After a successful stop
 * or finish it updates the local move, resets the stored GPS speed and refreshes the move list,
 * and a recoverable code-2 error restarts the move and repeats the action. Expired sessions
 * trigger a background re-login, and static services set outside the class are shared by every
 * instance. The rest builds and validates container, chassis, seal, temperature and damage inputs,
 * and BuildContainerChassisSizeType must fill the size/type lists before the other build and
 * validation methods look codes up in them.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Acr.UserDialogs;
using Plugin.Permissions.Abstractions;
using Plugin.Settings;
using Plugin.Settings.Abstractions;
using TELDEVIA.Xamarin.Forms.Logging.Abstract;
using TELDEVIA.Xamarin.Forms.Persistence.NoSQL.Abstract;
using TELDEVIA.Xamarin.Forms.Persistence.Storage;
using TELDEVIA.Xamarin.Forms.Mvvm.ViewModels;
using Xamarin.Forms;
using BRIRALIX.Drayage.TallaVio.Mobile.Common;
using BRIRALIX.Drayage.TallaVio.Mobile.Common.Helpers;
using BRIRALIX.Drayage.TallaVio.Mobile.Common.Messages;
using BRIRALIX.Drayage.TallaVio.Mobile.Common.Util;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.Constant;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.MoveDetail;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.Tasks.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Extensions;
using BRIRALIX.Drayage.TallaVio.Mobile.Helpers;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Infrastructure;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.BackgroundTasks;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Move;
using BRIRALIX.Drayage.TallaVio.Mobile.Domain.Services.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Navigation;
using Timer = BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.BackgroundTasks.Timing.Timer;
using BRIRALIX.Drayage.TallaVio.Mobile.Domain.Tasks.OrderMoves;
using BRIRALIX.Drayage.TallaVio.Mobile.Domain.Tasks.MoveDetail;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.PubSubEvents;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.AppseeService;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Persistence.NoSQL.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Domain.Tasks.Login;
using BRIRALIX.Drayage.TallaVio.Mobile.Message;
using BRIRALIX.Drayage.TallaVio.Mobile.ViewModel;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.ViewModels
{
    /// <summary>
    /// Custom view model base.
    /// </summary>
    public abstract class CustomViewModelBase : ViewModelBase
    {
        /// <summary>
        /// Static service references shared by every derived view model. Apart from _appseeService,
        /// which is resolved from DependencyService when the class is first used, none is assigned
        /// in this class. Each one must be set before a method that uses it runs, or that method
        /// throws NullReferenceException.
        /// </summary>
        public static IReadMove _readMove;

        public static IPlannedMovesAction _plannedMovesAction;

        public static IBeEquipmentSizeTypesRepository _beSizeTypeRepository;

        public static IAppseeService _appseeService = DependencyService.Get<IAppseeService>();

        /// <summary>
        /// Timer for the most recent snap alert. ShowSnapAlert overwrites it on each call, and the
        /// timer callback cancels and clears it once it has dismissed the alert.
        /// </summary>
        private Timer SnapTimer;

        /// <summary>
        /// Cached user written by RetriveActiveUser and read by the background login and by
        /// StartTheMove's move-missing alert. It is static, so every view model sees the same value
        /// until the next lookup replaces it.
        /// </summary>
        public static BEUser userData = null;

        public static ILogger _logger;

        public static IPersistentStorageManager _persistentStorageManager;

        public static IUserRepository _userRepository;

        public static INavigator _navigator;

        public static INetworkInfoManager _networkInfoManager;

        public static IWebServiceCallingInfomationProvider _webServiceCallingInfomationProvider;

        public static string _version;

        public static LocalizationConfig LocalizationConfig;

        public static IGpsRepository _gpsRepository;

        /// <summary>
        /// Size/type pick lists filled by BuildContainerChassisSizeType. Entry 0 of each is the
        /// placeholder with code 99. Every ST code lookup in the build and validation methods
        /// searches these two lists, so they must be filled before those methods run.
        /// </summary>
        public List<BEEquipmentSizeType> ContainerSTList { get; set; } = new List<BEEquipmentSizeType>();
        public List<BEEquipmentSizeType> ChassisSTList { get; set; } = new List<BEEquipmentSizeType>();
        /// <summary>
        /// Snapshot of move context for the start-button rules. InitializeGetStartMoveStatus fills
        /// the ongoing-move fields, and the start-button methods fill the manual-finish fields
        /// lazily. Nothing refreshes them on its own, so an old snapshot gives old button states.
        /// </summary>
        protected BEMoveDetail OnGoingMove { get; set; }
        protected BEMoveDetail FirstMoveOfDayContiguous { get; set; }
        protected BEMoveDetail NextMoveOfOnGoingMove { get; set; }
        protected BEMoveDetail NextMoveOfManualFinishedMove { get; set; }
        protected BEMoveDetail LastFinishedManualMove { get; set; }
        protected bool isContiguous { get; set; }
        protected bool IsOnGoingFinalMoveInTrip { get; set; }

        /// <summary>
        /// Returns the answer from PermissionsHelper.VerifyRequestPermission for the camera, which
        /// is the same helper the photos check below uses.
        /// </summary>
        public async Task<bool> CheckCameraPermission()
        {
            return await PermissionsHelper.VerifyRequestPermission(Permission.Camera);
        }

        /// <summary>
        /// Same as the camera check but for photo library access.
        /// </summary>
        public async Task<bool> CheckPhotosPermission()
        {
            return await PermissionsHelper.VerifyRequestPermission(Permission.Photos);
        }

        /// <summary>
        /// Checks location first and storage second and stops at the first permission not granted.
        /// As a result missingPermissions runs at most once, and isEverethingOk runs only when both
        /// are granted. It uses CheckPermissionStatus rather than the verify-and-request helper
        /// that the camera and photos checks call.
        /// </summary>
        public async Task CheckIfUserHasAcceptedMinimumPermissions(Action isEverethingOk, Action missingPermissions)
        {
            var location = await PermissionsHelper.CheckPermissionStatus(Permission.Location);
            if (!location)
            {
                missingPermissions();
                return;
            }

            var storage = await PermissionsHelper.CheckPermissionStatus(Permission.Storage);
            if (!storage)
            {
                missingPermissions();
                return;
            }

            isEverethingOk();
        }

        /// <summary>
        /// Shows the yes no alert.
        /// </summary>
        /// <returns>The yes no alert.</returns>
        /// <param name="tittle">Tittle.</param>
        /// <param name="message">Message.</param>
        public async Task<bool> ShowYesNoAlert(string tittle, string message)
        {
            // Resolves to true when the localized yes button is tapped and to false for no,
            // because DisplayAlert treats its first button as accept and its second as cancel.
            return await Application.Current.MainPage.DisplayAlert(
                                  tittle,
                                  message,
                                  Resources.Strings.AppResources.yes,
                                  Resources.Strings.AppResources.no);
        }
        /// <summary>
        /// Shows the ok cancel alert.
        /// </summary>
        /// <returns>The ok cancel alert.</returns>
        /// <param name="tittle">Tittle.</param>
        /// <param name="message">Message.</param>
        public async Task<bool> ShowOkCancelAlert(string tittle, string message)
        {
            // Same two-button pattern with the localized OK and Cancel labels: true for OK, false
            // for Cancel.
            return await Application.Current.MainPage.DisplayAlert(
                                  tittle,
                                  message,
                                  Resources.Strings.AppResources.lblOK,
                                  Resources.Strings.AppResources.btnCancel);
        }
        /// <summary>
        /// Shows the ok alert.
        /// </summary>
        /// <returns>The ok alert.</returns>
        /// <param name="tittle">Tittle.</param>
        /// <param name="message">Message.</param>
        public async Task ShowOkAlert(string tittle, string message)
        {
            // Single-button alert. Awaiting it lets callers continue only after the user dismisses
            // it, which HandleResultBTT relies on for its raw-message branch.
            await Application.Current.MainPage.DisplayAlert(
                                  tittle,
                                  message,
                                  Resources.Strings.AppResources.dialog_confirm_btn_ok);
        }

        /// <summary>
        /// Shows an alert that closes by itself. AlertAsync is started without being awaited and
        /// receives the token of a local CancellationTokenSource. The timer callback later cancels
        /// that token to close the dialog. Inside the callback Task.Delay(durationMS) runs before
        /// the cancel, so with the default of 10000 the callback waits at least ten seconds before
        /// closing the alert unless the user taps OK first.
        /// </summary>
        public void ShowSnapAlert(string tittle, string message, int durationMS = 10000)
        {
            // The dialog and the timer are both created on the main thread, so callers on
            // background threads can use this method.
            Device.BeginInvokeOnMainThread(() =>
            {
                var CancelAlert = new CancellationTokenSource();
                UserDialogs.Instance.AlertAsync(
                                  message,
                                  tittle,
                                  Resources.Strings.AppResources.dialog_confirm_btn_ok, CancelAlert.Token);

                SnapTimer = new Timer(async () =>
                 {
                     await Task.Delay(durationMS);
                     // The null checks and resets make the cleanup run once: a second run finds
                     // both references cleared and does nothing.
                     if (CancelAlert != null)
                     {
                         CancelAlert.Cancel();
                         CancelAlert.Dispose();
                         CancelAlert = null;
                     }
                     if (SnapTimer != null)
                     {
                         SnapTimer.Cancel();
                         SnapTimer = null;
                     }

                 }, durationMS);
            });
        }

        /// <summary>
        /// Routes a service result to one of two callbacks. Codes 0 and 99 run action, and 1, 101
        /// and 102 run errorData. Any other code runs neither callback, so callers get no signal
        /// for it.
        /// </summary>
        public void HandleResult(BEResult result, Action action, Action errorData)
        {
            switch (result.Result)
            {
                case 0:
                case 99:
                    action();
                    break;
                case 1:
                case 101:
                case 102:
                    errorData();
                    break;
            }
        }

        /// <summary>
        /// Same routing as HandleResult, except that codes 2 and 3 join the error set and 102 is
        /// not listed. A 102 result therefore falls to default and runs neither callback.
        /// </summary>
        public void HandleResultEquipmentValidation(BEResult result, Action action, Action errorData)
        {
            switch (result.Result)
            {
                case 0:
                case 99:
                    action();
                    break;
                case 1:
                case 2:
                case 3:
                case 101:
                    errorData();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Async result router used after start, stop and finish calls. Codes 0 and 99 await
        /// action. Code 101 queues a general error alert. Codes 1 and 102 scan ResultMessage for
        /// TRK/RO codes: TRK 2, RO 2 and RO 7 await resolveError, while 4, 6 and 8 get a mapped
        /// alert. A 1 or 102 result with none of these codes shows the raw message. Example: Result
        /// 1 with message "ROCode:7" awaits resolveError and shows no alert.
        /// </summary>
        public async Task HandleResultBTT(BEResult result, Func<Task> action, Func<Task> resolveError)
        {
            //0 - Success,   1-Error,   99-Universal error,   101-General Error,   102 - Package Movil Version

            switch (result.Result)
            {
                case 101:
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        await ShowOkAlert(Resources.Strings.AppResources.error,
                           Resources.Strings.AppResources.general_error);
                    });
                    break;
                case 1:
                case 102:
                    // ResultMessage is read without a null check, so any 1 or 102 result reaching
                    // this line must carry a message.
                    if ((result.ResultMessage.Contains("TRKCode:6"))
                        || (result.ResultMessage.Contains("TRKCode:4"))
                        || (result.ResultMessage.Contains("TRKCode:8"))
                        || (result.ResultMessage.Contains("TRKCode:2"))
                        || (result.ResultMessage.Contains("ROCode:6"))
                        || (result.ResultMessage.Contains("ROCode:4"))
                        || (result.ResultMessage.Contains("ROCode:8"))
                        || (result.ResultMessage.Contains("ROCode:2"))
                        || (result.ResultMessage.Contains("ROCode:7")))
                    {
                        // The inner test picks out the recoverable codes. These retry through
                        // resolveError, which FinishMove and StopMoveProcess pass as
                        // ResolveTRKCodeError, instead of showing an alert.
                        if ((result.ResultMessage.Contains("TRKCode:2"))
                            || (result.ResultMessage.Contains("ROCode:2"))
                            || (result.ResultMessage.Contains("ROCode:7")))
                        {
                            await resolveError.Invoke();
                        }
                        else
                        {
                            // The alert is queued on the main thread and not awaited, so
                            // HandleResultBTT returns before the user dismisses it. The
                            // raw-message branch below awaits its alert instead.
                            Device.BeginInvokeOnMainThread(async () =>
                            {
                                await ShowOkAlert(Resources.Strings.AppResources.error,
                                   GetMessageStringForTRKErrorCode(result));
                            });
                        }
                    }
                    else
                    {
                        await ShowOkAlert(Resources.Strings.AppResources.error,
                                          result.ResultMessage);

                    }

                    break;
                case 0:
                case 99:
                    await action.Invoke();

                    break;
                // Any other code gets the same TRK/RO scan as 1 and 102, but a message with none
                // of the listed codes is ignored with no alert and no callback.
                default:
                    if ((result.ResultMessage.Contains("TRKCode:6"))
                         || (result.ResultMessage.Contains("TRKCode:4"))
                         || (result.ResultMessage.Contains("TRKCode:8"))
                         || (result.ResultMessage.Contains("TRKCode:2"))
                        || (result.ResultMessage.Contains("ROCode:6"))
                        || (result.ResultMessage.Contains("ROCode:4"))
                        || (result.ResultMessage.Contains("ROCode:8"))
                        || (result.ResultMessage.Contains("ROCode:2"))
                        || (result.ResultMessage.Contains("ROCode:7")))
                    {
                        if ((result.ResultMessage.Contains("TRKCode:2"))
                            || (result.ResultMessage.Contains("ROCode:2"))
                            || (result.ResultMessage.Contains("ROCode:7")))
                        {
                            await resolveError.Invoke();
                        }
                        else
                        {
                            Device.BeginInvokeOnMainThread(async () =>
                            {
                                await ShowOkAlert(Resources.Strings.AppResources.error,
                                   GetMessageStringForTRKErrorCode(result));
                            });
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Picks the alert text by first match in the order 6, 4, 8, checking TRK and RO forms
        /// together, and falls back to the code-2 text. For example, a message holding both
        /// TRKCode:4 and ROCode:8 gets the code-4 text, and a message with no code at all gets the
        /// code-2 text.
        /// </summary>
        public string GetMessageStringForTRKErrorCode(BEResult result)
        {
            if ((result.ResultMessage.Contains("TRKCode:6"))
                        || (result.ResultMessage.Contains("ROCode:6")))
            {
                return Resources.Strings.AppResources.trk_error_6_description;
            }
            else if ((result.ResultMessage.Contains("TRKCode:4"))
                     || (result.ResultMessage.Contains("ROCode:4")))
            {
                return Resources.Strings.AppResources.trk_error_4_description;
            }
            else if ((result.ResultMessage.Contains("TRKCode:8"))
                     || (result.ResultMessage.Contains("ROCode:8")))
            {
                return Resources.Strings.AppResources.trk_error_8_description;
            }
            return Resources.Strings.AppResources.trk_error_2_description;
        }

        /// <summary>
        /// Each time a screen appears, the in-memory flag and the stored SESSION_EXPIRATION_KEY are
        /// both checked. If either is set, the silent re-login starts with no alert before the base
        /// class handling runs.
        /// </summary>
        public override void OnAppearing()
        {
            // to navigate to login page if session is expired during background
            if (LoginHelper.isSessionExpiredInBackground || SessionHelper.Current.ReadValue<bool>("SESSION_EXPIRATION_KEY"))
            {
                HandleSessionExpiry(false);
            }
            base.OnAppearing();
        }

        /// <summary>
        /// Starts a background re-login, guarded by LoginHelper.isAutoLoginInProgress. When
        /// showAlert is true, the update-failed alert is queued on the main thread without waiting,
        /// then LoginProcessInBackground is called. If the code in the try throws, the error is
        /// logged, the background-expiry flag is cleared and the logout alert is shown. The
        /// in-progress flag is set to false when the method leaves.
        /// </summary>
        public void HandleSessionExpiry(bool showAlert = true)
        {
            try
            {
                if (LoginHelper.isAutoLoginInProgress)
                {
                    return;
                }
                LoginHelper.isAutoLoginInProgress = true;
                if (showAlert)
                {
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        await Application.Current.MainPage.DisplayAlert(
                             Resources.Strings.AppResources.error,
                             Resources.Strings.AppResources.updateFail,
                            Resources.Strings.AppResources.dialog_confirm_btn_ok);

                    });
                }
                LoginProcessInBackground();
            }
            catch (Exception e)
            {
                _logger.LogError($"Background login error {e}");
                LoginHelper.isSessionExpiredInBackground = false;
                // The catch block is synchronous, so this alert is started but not awaited.
                Application.Current.MainPage.DisplayAlert(
                            Resources.Strings.AppResources.error,
                            Resources.Strings.AppResources.msg_session_logout,
                Resources.Strings.AppResources.dialog_confirm_btn_ok);
            }
            finally
            {
                LoginHelper.isAutoLoginInProgress = false;
            }
        }

        /// <summary>
        /// Shows the logout alert at most once until the stored flag is cleared. The flag is set
        /// before the alert is awaited, so a second call made while the first alert is still open
        /// returns at once. HandleResultLogin resets the flag after a successful login.
        /// </summary>
        public async Task ShowSessionExpiredAlert()
        {
            if (SessionHelper.IsAlertDisplayedOnce()) return;
            SessionHelper.SetSessionAlertValue(true);
            await Application.Current.MainPage.DisplayAlert(
                             Resources.Strings.AppResources.error,
                             Resources.Strings.AppResources.msg_session_logout,
                            Resources.Strings.AppResources.dialog_confirm_btn_ok);
        }

        /// <summary>
        /// Finishes a move only if it is the locally stored ongoing move, matched by
        /// ExternalMoveId. Otherwise it logs and returns without calling the service. It sends
        /// FINBM and hands the result to HandleResultBTT. On success the move is marked completed
        /// locally, GPS speed is reset, OnGoingExists is stored and the move list is refreshed. A
        /// recoverable TRK/RO error goes to ResolveTRKCodeError, which restarts the move and calls
        /// FinishMove again.
        /// </summary>
        public async Task FinishMove(BEMoveDetail beMoveDetail)
        {
            BEMoveDetail onGoingMove = _readMove.GetOnGoingMove();
            if (onGoingMove == null || (onGoingMove != null && !onGoingMove.ExternalMoveId.Equals(beMoveDetail.ExternalMoveId)))
            {
                Logger.Current.LogInfo("Return from ViewModelBase::FinishMove");
                return;
            }
            BEResult result = await SendTaskFinishMoveDetail(beMoveDetail);
            // Session expiry only starts the re-login. The result is still passed on below, so its
            // callbacks can run while the login is in progress.
            if (SessionHelper.SessionExpiryValidator(result))
            {
                Logger.Current.LogInfo("Autologin from CustomViewModelBase::FinishMoveProcess");
                HandleSessionExpiry();
            }
            // Result 1 also sends the UIUpdate message, before HandleResultBTT shows its alert or
            // runs the retry.
            if (result.Result == 1)
                MessagingCenter.Send(GeofencingMessage.UpdateUI, "UIUpdate");
            await HandleResultBTT(result,
                async () =>
                {
                    //0 - Success,   1-Error,   99-Universal error,   101-General Error,   102 - Package Movil Version
                    Logger.Current.LogInfo("Finish from ViewModel::HandleResultBTT start");
                    // Sets the local completion state: not ongoing or current, start button
                    // hidden, white background, status C, and the finish time as month/day/year
                    // followed by 24-hour time in invariant culture.
                    beMoveDetail.OnGoing = false;
                    beMoveDetail.CurrentMove = false;
                    beMoveDetail.ShowStartButtonInAssigned = false;
                    beMoveDetail.MoveBackground = "#ffffff";
                    beMoveDetail.TimeFinishMove = DateTime.Now.ToString("MM/dd/yyyy HH:mm", CultureInfo.InvariantCulture);
                    beMoveDetail.MoveStatus = "C";
                    _readMove.UpdateMove(beMoveDetail);

                    ResetTractorSpeed();

                    // OnGoingExists is read back from the local store after the update. It
                    // therefore becomes false when the move just finished was the only ongoing
                    // one.
                    if (_readMove.GetOnGoingMove() != null)
                    {
                        _persistentStorageManager.AddValue("OnGoingExists", true);
                    }
                    else
                    {
                        _persistentStorageManager.AddValue("OnGoingExists", false);
                    }

                    Logger.Current.LogInfo("Finish Move Completed - ViewModel::FinishMove - " + beMoveDetail.ExternalMoveId);

                    BEResult moveResult;
                    // The refresh runs inside the disposable StartLoading scope, so the loading
                    // indicator closes when the block exits. StoreAcceptReject REFRESH is recorded
                    // whatever code the refresh returns.
                    using (StartLoading(Resources.Strings.AppResources.refreshing_moves))
                    {
                        var orderMove = new OrderMove();
                        _webServiceCallingInfomationProvider.FillTaskDefinition(ref orderMove);
                        moveResult = await TaskManager.Current.ExecuteTaskAsync<BEResult>(orderMove);
                        _plannedMovesAction.StoreAcceptReject(AcceptRejectOperation.REFRESH);
                    }
                    // After the refresh, only 1 and 99 count as failures. If the session has
                    // expired, login restarts. Otherwise the auto-refresh failure alert is shown,
                    // but only when contiguity is not enforced and the finished move has no
                    // TripNo. Result 0 and any other code end without a message.
                    if (moveResult.Result == 1 || moveResult.Result == 99)
                    {
                        if (SessionHelper.SessionExpiryValidator(moveResult))
                        {
                            Logger.Current.LogInfo("AutoLogin from ViewModelBase::FinishMoveProcess::RefreshMove");
                            HandleSessionExpiry();
                        }
                        // To prompt auto refresh failure alert
                        else if (!_persistentStorageManager.ReadValue<bool>("IS_CONTIGUITY_ENFORCED") && beMoveDetail.TripNo == null)
                        {
                            await ShowOkAlert(Resources.Strings.AppResources.error,
                                            Resources.Strings.AppResources.dialog_connection_message_error_auto);
                        }
                    }
                    Logger.Current.LogInfo("Finish from ViewModel::HandleResultBTT end");
                },
            async () =>
            {
                // Error path for TRK 2, RO 2 and RO 7. Passing true makes ResolveTRKCodeError call
                // FinishMove again after a successful restart.
                await ResolveTRKCodeError(beMoveDetail, true);
            }
            );
        }

        /// <summary>
        /// Builds the FINBM request with both MoveId and ExternalMoveId, records the action, and
        /// returns the online-only task so that FinishMove can await its result.
        /// </summary>
        private Task<BEResult> SendTaskFinishMoveDetail(BEMoveDetail beMoveDetail)
        {
            using (StartLoading(Resources.Strings.AppResources.ws_finish_progress_title))
            {
                ChangeMoveTask taskDef = new ChangeMoveTask();
                _webServiceCallingInfomationProvider.FillTaskDefinition(ref taskDef);
                taskDef.ActivityCode = "FINBM";
                taskDef.MoveId = beMoveDetail.MoveId;
                taskDef.ExternalMoveId = beMoveDetail.ExternalMoveId;
                Logger.Current.LogInfo("ViewModelBase::" + beMoveDetail.ExternalMoveId + ":FINBM");
                _appseeService.RecordScreenAction(beMoveDetail.ExternalMoveId + ": FINBM FINISH_MOVE_ACTION");
                return TaskManager.Current.TryExecuteOnline<BEResult>(taskDef);
            }
        }

        /// <summary>
        /// Starts a move in two steps and returns a BEResult whose code decides the local update.
        /// It first fetches the server copy with GetMoveDetailTask. When the fetch returns 0 with
        /// the same ResultMessage and ExternalMoveId, the copies are merged: a merged move that is
        /// already current gives 13 and skips the STARTBM call, otherwise STARTBM is sent. A
        /// mismatch or an exception gives 12, and a fetch result other than 0 also leads to
        /// STARTBM. Passing isForeGroundMode false suppresses the alerts.
        /// </summary>
        public async Task<BEResult> StartTheMove(BEMoveDetail beMoveDetail, bool isForeGroundMode = true)
        {
            var resultAction = new BEResult();
            BEMoveDetail move = null;
            Logger.Current.LogInfo("StartTheMove from ViewModel::StartMoveDetail start");
            var isNeededRefreshMove = false;

            GetMoveDetailTask getMoveDetailTask = new GetMoveDetailTask();
            _webServiceCallingInfomationProvider.FillTaskDefinition(ref getMoveDetailTask);
            getMoveDetailTask.ExternalMoveId = beMoveDetail.ExternalMoveId;
            Logger.Current.LogInfo("CustomViewModelBase::" + beMoveDetail.ExternalMoveId + ":GetMoveDetailTask ");
            _appseeService.RecordScreenAction(beMoveDetail.ExternalMoveId + ":GET_MOVE_ACTION");
            move = await TaskManager.Current.ExecuteTaskAsync<BEMoveDetail>(getMoveDetailTask);
            // If the fetched move is null, reading move.Result inside the try below throws and
            // ends in the catch, which turns it into code 12.
            if (SessionHelper.SessionExpiryValidator(move))
            {
                Logger.Current.LogInfo("AutoLogin from CustomViewModelBase::StartMoveDetail");
                HandleSessionExpiry(isForeGroundMode);
            }
            try
            {
                if (move.Result == 0)
                {
                    // The messages are compared first, so a server copy whose ResultMessage
                    // differs from the local one is treated like a different move and gives 12,
                    // the same as an ExternalMoveId mismatch.
                    if (beMoveDetail.ResultMessage.Equals(move.ResultMessage))
                    {
                        if (beMoveDetail.ExternalMoveId.Equals(move.ExternalMoveId))
                        {
                            // The merged object replaces move. UpdateTrippedMove then links it to
                            // its trip neighbour before CurrentMove decides between 13 and sending
                            // STARTBM.
                            move = MoveHelper.UpdateCurrentMove(beMoveDetail, move);
                            UpdateTrippedMove(move);
                            if (move.CurrentMove)
                            {
                                resultAction.Result = 13;
                            }
                            else
                            {
                                isNeededRefreshMove = true;
                            }
                        }
                        else
                        {
                            resultAction.Result = 12;
                        }
                    }
                    else
                    {
                        resultAction.Result = 12;
                    }
                }
                else
                {
                    isNeededRefreshMove = true;
                }
            }
            catch (Exception ex)
            {
                // Any exception in the comparison step ends as 12. Setting move to null keeps the
                // final switch from copying it over beMoveDetail, and an isNeededRefreshMove value
                // set before the throw would still send STARTBM.
                move = null;
                resultAction.Result = 12;
                _logger.LogInfo("StartTheMove: Move Does Not Exist " + beMoveDetail.ExternalMoveId);
            }
            // Reached when the fetch returned something other than 0, or when the merged move was
            // not yet current. In both cases move is not null, so move.Result below can be read.
            if (isNeededRefreshMove)
            {
                Logger.Current.LogInfo("CustomViewModelBase::" + isForeGroundMode + beMoveDetail.ExternalMoveId + ":" + resultAction.Result + "STARTBM");

                _appseeService.RecordScreenAction(beMoveDetail.ExternalMoveId + ":" + move.Result + "START_MOVE_ACTION");
                ChangeMoveTask orderMove = new ChangeMoveTask();
                _webServiceCallingInfomationProvider.FillTaskDefinition(ref orderMove);
                orderMove.ActivityCode = "STARTBM";
                orderMove.ExternalMoveId = beMoveDetail.ExternalMoveId;
                BEResult response = await TaskManager.Current.TryExecuteOnline<BEResult>(orderMove);
                if (SessionHelper.SessionExpiryValidator(response))
                {
                    Logger.Current.LogInfo("Autologin from CustomViewModelBase::ChangeMoveTask");
                    HandleSessionExpiry(isForeGroundMode);
                }
                // Maps the STARTBM result onto the codes the final switch handles: 101 stays 101,
                // 1 and 102 become 1, and 0 and 99 become 0.
                switch (response.Result)
                {
                    case 101:
                        resultAction.Result = 101;
                        break;
                    case 1:
                    case 102:
                        resultAction.Result = 1;
                        break;
                    case 0:
                    case 99:
                        resultAction.Result = 0;
                        break;
                    // A known TRK/RO code returns straight away with Result 1, as a rejected
                    // start. No local update is made and the alert is queued on the
                    // main thread. Unlike HandleResultBTT, RO code 7 is not in this list.
                    default:
                        if ((response.ResultMessage.Contains("TRKCode:6"))
                             || (response.ResultMessage.Contains("TRKCode:4"))
                             || (response.ResultMessage.Contains("TRKCode:8"))
                             || (response.ResultMessage.Contains("TRKCode:2"))
                             || (response.ResultMessage.Contains("ROCode:6"))
                             || (response.ResultMessage.Contains("ROCode:4"))
                             || (response.ResultMessage.Contains("ROCode:8"))
                             || (response.ResultMessage.Contains("ROCode:2")))
                        {
                            Device.BeginInvokeOnMainThread(async () =>
                           {
                               await ShowOkAlert(Resources.Strings.AppResources.error,
                                                      GetMessageStringForTRKErrorCode(response));
                           });

                            resultAction.Result = 1;
                            return resultAction;
                        }
                        break;
                }
            }
            // Acts on the final code. In foreground mode, 12 shows the move-missing text chosen by
            // userData.IsROUser, 1 shows the message, and 101 shows the general error. Codes 0, 13
            // and 99 apply the start locally. Any other code changes nothing and is returned as
            // is.
            switch (resultAction.Result)
            {
                case 12:
                    if (isForeGroundMode) //Show when user starts the move
                        await ShowOkAlert(Resources.Strings.AppResources.error,
                            userData.IsROUser ? Resources.Strings.AppResources.ro_act_md_not_exit_move_message :
                            Resources.Strings.AppResources.act_md_not_exit_move_message);

                    break;
                case 1:
                    // Falls back to updateFail when resultAction has no message. This method
                    // copies no message from the STARTBM response into resultAction.
                    if (string.IsNullOrEmpty(resultAction.ResultMessage))
                    {
                        resultAction.ResultMessage = Resources.Strings.AppResources.updateFail;
                    }
                    if (isForeGroundMode) //Show when user starts the move
                        await ShowOkAlert(Resources.Strings.AppResources.error,
                                                  resultAction.ResultMessage);
                    break;
                case 101:
                    if (isForeGroundMode)
                        await ShowOkAlert(Resources.Strings.AppResources.error,
                                          Resources.Strings.AppResources.general_error);
                    break;
                case 0:
                case 13:
                case 99:
                    // The fetched copy replaces the caller's object only if the fetch succeeded
                    // and the catch did not clear it; otherwise the caller's own move is marked.
                    // StatusEventOA takes CurrentState(), except that 1005 is stored as 1000.
                    // Reassigning the parameter does not change the caller's variable, so the
                    // caller sees the result through the local store.
                    if (move != null && move.Result == 0)
                        beMoveDetail = move;

                    beMoveDetail.OnGoing = true;
                    beMoveDetail.CurrentMove = true;
                    beMoveDetail.IsPaused = false;
                    beMoveDetail.StatusEventOA = beMoveDetail.CurrentState() == 1005 ? 1000 : beMoveDetail.CurrentState();
                    Logger.Current.LogInfo("CustomViewModelBase::" + beMoveDetail.ExternalMoveId + ":" + resultAction.Result + "UpdateMove");
                    _readMove.UpdateMove(beMoveDetail);

                    _persistentStorageManager.RemoveValue("LAST SNOOZE TIME");
                    break;
                default:
                    break;
            }
            Logger.Current.LogInfo("StartTheMove from ViewModel::StartMoveDetail end");
            return resultAction;
        }

        /// <summary>
        /// Links a move to a trip neighbour that has the same non-empty TripNo. The next move in
        /// sequence is preferred, with the previous tripped move as fallback, and TrippedMoveID
        /// takes that neighbour's ExternalMoveId. For example, moves A and B on the same trip give
        /// A a NextMove of B. If neither neighbour shares the trip, the move is left unchanged,
        /// including any links set earlier.
        /// </summary>
        private void UpdateTrippedMove(BEMoveDetail beMoveDetail)
        {
            var nextMove = _readMove.GetNextMoveAsPerSequence(beMoveDetail);

            if (nextMove != null && !string.IsNullOrEmpty(nextMove.TripNo) && beMoveDetail.TripNo == nextMove.TripNo)
            {
                beMoveDetail.NextMove = nextMove;
                beMoveDetail.TrippedMoveID = beMoveDetail.NextMove.ExternalMoveId;
            }
            else
            {
                var previousMove = _readMove.GetPreviousTrippedMove(beMoveDetail);
                if (previousMove != null && !string.IsNullOrEmpty(previousMove.TripNo) && beMoveDetail.TripNo == previousMove.TripNo)
                {
                    beMoveDetail.PreviousMove = previousMove;
                    beMoveDetail.TrippedMoveID = beMoveDetail.PreviousMove.ExternalMoveId;
                }
            }
        }

        /// <summary>
        /// Recovery for TRK 2, RO 2 and RO 7 responses. It sends STARTBM for the same move and,
        /// only if that returns exactly 0, repeats the original action: FinishMove when
        /// isFinishEvent is true, otherwise StopMoveProcess. Any other response, 99 included, is
        /// logged with no alert. The repeated call is awaited inside the loading scope, and because
        /// it can route back here on another code-2 response, the cycle continues for as long as
        /// restarts succeed and the action keeps returning a recoverable code.
        /// </summary>
        private async Task ResolveTRKCodeError(BEMoveDetail DetailGeneral, bool isFinishEvent = true)
        {
            using (var load = StartLoading(Resources.Strings.AppResources.LoadingMessage))
            {
                Logger.Current.LogInfo("ResolveTRKCodeError::" + DetailGeneral.ExternalMoveId + ":STARTBM");

                ChangeMoveTask orderMove = new ChangeMoveTask();
                _webServiceCallingInfomationProvider.FillTaskDefinition(ref orderMove);
                orderMove.ActivityCode = "STARTBM";
                orderMove.ExternalMoveId = DetailGeneral.ExternalMoveId;

                var response = await TaskManager.Current.TryExecuteOnline<BEResult>(orderMove);
                if (SessionHelper.SessionExpiryValidator(response))
                {
                    Logger.Current.LogInfo("Autologin from ResolveTRKCodeError::ChangeMoveTask");
                    HandleSessionExpiry();
                }

                if (response.Result != 0)
                {
                    Logger.Current.LogError($"Failed to resolve TRKCode 2 - {response.Result} - {response.ResultMessage} ");
                    return;
                }

                _persistentStorageManager.RemoveValue("LAST SNOOZE TIME");

                Logger.Current.LogInfo("Resolved TRKCode Error.");

                if (isFinishEvent)
                {
                    await FinishMove(DetailGeneral);
                }
                else
                {
                    await StopMoveProcess(DetailGeneral);
                }
            }
        }

        /// <summary>
        /// Same request as the finish call but with activity STOPBM. The request is awaited inside
        /// the loading scope, so the indicator stays open until the service answers.
        /// </summary>
        private async Task<BEResult> SendTaskStopMoveDetail(BEMoveDetail DetailGeneral)
        {
            using (StartLoading(Resources.Strings.AppResources.ws_stop_progress_title))
            {
                ChangeMoveTask taskDef = new ChangeMoveTask();
                _webServiceCallingInfomationProvider.FillTaskDefinition(ref taskDef);
                taskDef.ActivityCode = "STOPBM";
                taskDef.MoveId = DetailGeneral.MoveId;
                taskDef.ExternalMoveId = DetailGeneral.ExternalMoveId;
                Logger.Current.LogInfo("CustomViewModelBase::" + DetailGeneral.ExternalMoveId + ":STOPBM");
                _appseeService.RecordScreenAction(DetailGeneral.ExternalMoveId + ": STOPBM STOP_MOVE_ACTION");
                return await TaskManager.Current.TryExecuteOnline<BEResult>(taskDef);
            }
        }

        /// <summary>
        /// Stops the move on the server with STOPBM. On success it stores the move locally with
        /// status T, not ongoing and not current, resets GPS speed, stores OnGoingExists and
        /// refreshes the move list. Unlike FinishMove, it does not first check that the move is the
        /// stored ongoing one. A recoverable TRK/RO error goes to ResolveTRKCodeError with
        /// isFinishEvent false, which restarts the move and calls this method again.
        /// </summary>
        protected async Task StopMoveProcess(BEMoveDetail DetailGeneral)
        {
            var result = await SendTaskStopMoveDetail(DetailGeneral);
            if (SessionHelper.SessionExpiryValidator(result))
            {
                Logger.Current.LogInfo("AutoLogin from CustomViewModelBase::StopMoveDetail");
                HandleSessionExpiry();
            }
            if (result.Result == 1)
                MessagingCenter.Send(GeofencingMessage.UpdateUI, "UIUpdate");

            await HandleResultBTT(result,
                    async () =>
                    {
                        DetailGeneral.OnGoing = false;
                        DetailGeneral.CurrentMove = false;
                        DetailGeneral.MoveStatus = "T";

                        _readMove.UpdateMove(DetailGeneral);
                        ResetTractorSpeed();
                        if (_readMove.GetOnGoingMove() != null)
                        {
                            _persistentStorageManager.AddValue("OnGoingExists", true);
                        }
                        else
                        {
                            _persistentStorageManager.AddValue("OnGoingExists", false);
                        }

                        BEResult moveResult;
                        using (StartLoading(Resources.Strings.AppResources.refreshing_moves))
                        {
                            var orderMove = new OrderMove();
                            _webServiceCallingInfomationProvider.FillTaskDefinition(ref orderMove);
                            moveResult = await TaskManager.Current.ExecuteTaskAsync<BEResult>(orderMove);
                        }
                        // Refresh results 0, 1 and 99 record StoreAcceptReject REFRESH, and 1 and
                        // 99 also either restart the login on expiry or show the auto-refresh
                        // failure alert. Any other refresh code does neither. FinishMove, in
                        // contrast, records REFRESH before looking at the code and adds contiguity
                        // and TripNo conditions to its alert.
                        if (moveResult.Result == 0
                            || moveResult.Result == 1
                            || moveResult.Result == 99)
                        {
                            if (moveResult.Result != 0)
                            {
                                if (SessionHelper.SessionExpiryValidator(moveResult))
                                {
                                    Logger.Current.LogInfo("AutoLogin from CustomViewModelBase::StopMoveDetail::RefreshMoves");
                                    HandleSessionExpiry();
                                }
                                else
                                {
                                    await ShowOkAlert(Resources.Strings.AppResources.error,
                                                     Resources.Strings.AppResources.dialog_connection_message_error_auto);

                                }
                            }
                            _plannedMovesAction.StoreAcceptReject(AcceptRejectOperation.REFRESH);
                        }
                    },
                    async () =>
                    {
                        await ResolveTRKCodeError(DetailGeneral, false);
                    });
        }

        /// <summary>
        /// Per-instance flag that stops ResetTractorSpeed from starting again while a reset is
        /// already running on this view model.
        /// </summary>
        private bool IsResetTractorSpeedInProgress { get; set; }

        /// <summary>
        /// Sets the stored GPS record's SpeedGps to 0 and writes it back with Update(gps, false).
        /// When _gpsRepository is unset it only logs, and when no record exists under
        /// ViewConstants.GPS_NAME it writes nothing. If the repository throws, the flag stays true
        /// and later calls on this instance return at once.
        /// </summary>
        public void ResetTractorSpeed()
        {
            if (_gpsRepository != null)
            {
                if (IsResetTractorSpeedInProgress) return;
                IsResetTractorSpeedInProgress = true; 
                _logger.LogInfo("Reset GPS Speed to 0");
                var gps = _gpsRepository.FindByKey(ViewConstants.GPS_NAME);
                if (gps != null)
                {                    
                    gps.SpeedGps = 0;
                    _gpsRepository.Update(gps, false);                    
                }
                IsResetTractorSpeedInProgress = false;
            }
            else
            {
                _logger.LogInfo("Could not Reset GPS Speed");
            }
        }

        /// <summary>
        /// Takes the snapshot that the start-button checks read, so it must run before
        /// GetStatusOfStartButtonForNonContiguous. IsOnGoingFinalMoveInTrip ends up true when there
        /// is no ongoing move, when the next move has no TripNo, or when its TripNo differs from
        /// the ongoing move's. For example, an ongoing A and a next move B both on trip T7 leave it
        /// false. The manual-finish fields are not reset here.
        /// </summary>
        protected void InitializeGetStartMoveStatus()
        {
            isContiguous = _persistentStorageManager.ReadValue<bool>("IS_CONTIGUITY_ENFORCED");
            OnGoingMove = _readMove.GetOnGoingMove();
            IsOnGoingFinalMoveInTrip = false;
            FirstMoveOfDayContiguous = isContiguous ? _readMove.GetFirstMoveOfTheDay() : null;
            NextMoveOfOnGoingMove = OnGoingMove != null ? _readMove.GetNextMoveAsPerSequence(OnGoingMove) : null;

            if (NextMoveOfOnGoingMove == null
                || string.IsNullOrEmpty(NextMoveOfOnGoingMove.TripNo)
                || OnGoingMove.TripNo != NextMoveOfOnGoingMove.TripNo)
            {
                IsOnGoingFinalMoveInTrip = true;
            }
        }

        /// <summary>
        /// Decides whether one move's start button is enabled, checking three cases in order.
        /// First, an ongoing tripped move that is not last in its trip enables only its next move
        /// on the same trip. Second, with no ongoing move and a stored last manually finished move
        /// that is not last in its trip, that move's next trip move is enabled, and the
        /// remaining-moves rule can apply to others. Otherwise the remaining-moves rule decides.
        /// </summary>
        protected bool GetStatusOfStartButtonForNonContiguous(BEMoveDetail bEMoveDetail)
        {
            string lastFinishedManualMoveId = _persistentStorageManager.ReadValue<string>("LAST FINISHED MANUAL MOVEID");

            if (OnGoingMove != null && !string.IsNullOrEmpty(OnGoingMove.TripNo) && !IsOnGoingFinalMoveInTrip)
            {
                bool isNextMoveInTrip = false;
                if (!string.IsNullOrEmpty(bEMoveDetail.TripNo)
                    && bEMoveDetail.TripNo == OnGoingMove?.TripNo
                    && NextMoveOfOnGoingMove != null
                    && bEMoveDetail.ExternalMoveId == NextMoveOfOnGoingMove.ExternalMoveId
                    && bEMoveDetail.TripNo == NextMoveOfOnGoingMove.TripNo)
                {
                    isNextMoveInTrip = true;
                }
                return isNextMoveInTrip;
            }

            // The IsLastFinishedManualMoveFinalMoveInTrip call always sets LastFinishedManualMove,
            // and sets NextMoveOfManualFinishedMove when that move has a TripNo. Because of that,
            // the null checks below usually find both fields already set and skip the lookups.
            if (OnGoingMove == null && !string.IsNullOrEmpty(lastFinishedManualMoveId) && !IsLastFinishedManualMoveFinalMoveInTrip(lastFinishedManualMoveId))
            {
                if (LastFinishedManualMove == null)
                {
                    LastFinishedManualMove = _readMove.GetMoveById(lastFinishedManualMoveId);
                }
                if (NextMoveOfManualFinishedMove == null)
                {
                    NextMoveOfManualFinishedMove = LastFinishedManualMove != null ? _readMove.GetNextMoveAsPerSequence(LastFinishedManualMove) : null;
                }

                bool isNextMovePaused = false;
                bool status = false;

                if (!string.IsNullOrEmpty(bEMoveDetail.TripNo)
                    && bEMoveDetail.TripNo == LastFinishedManualMove?.TripNo
                    && NextMoveOfManualFinishedMove != null
                    && bEMoveDetail.ExternalMoveId == NextMoveOfManualFinishedMove.ExternalMoveId
                    && bEMoveDetail.TripNo == NextMoveOfManualFinishedMove.TripNo)
                {
                    status = true;
                }
                else
                {
                    // Handles moves other than the next trip move. Example: last finished M1 and
                    // next M2 are both on trip T2. If M2 is paused, another move M5 is judged by
                    // the remaining-moves rule. If M2 is not paused and M1 has a TripNo, M5 stays
                    // disabled. A finished move without a TripNo always hands over to the
                    // remaining-moves rule.
                    if (NextMoveOfManualFinishedMove != null
                        && LastFinishedManualMove?.TripNo == NextMoveOfManualFinishedMove.TripNo
                        && NextMoveOfManualFinishedMove.IsPaused)
                    {
                        isNextMovePaused = true;
                    }

                    if (string.IsNullOrEmpty(LastFinishedManualMove?.TripNo)
                        || (NextMoveOfManualFinishedMove != null && isNextMovePaused && bEMoveDetail.ExternalMoveId != NextMoveOfManualFinishedMove.ExternalMoveId))
                    {
                        status = GetStatusOfStartButtonForRemainingMoves(bEMoveDetail);
                    }
                }
                return status;
            }

            return GetStatusOfStartButtonForRemainingMoves(bEMoveDetail);
        }

        /// <summary>
        /// Enables any move that has no TripNo. A tripped move is enabled only if it is the first
        /// tripped move of the day that GetFirstTrippedMoveForTheDay returns for it, or if it is
        /// the next move of the ongoing move. If that lookup returns null, only the second test can
        /// pass.
        /// </summary>
        protected bool GetStatusOfStartButtonForRemainingMoves(BEMoveDetail bEMoveDetail)
        {
            var firstTrippedMove = new BEMoveDetail();
            if (!string.IsNullOrEmpty(bEMoveDetail.TripNo))
            {
                firstTrippedMove = _readMove.GetFirstTrippedMoveForTheDay(bEMoveDetail);
            }

            if (string.IsNullOrEmpty(bEMoveDetail.TripNo))
            {
                return true;
            }

            return bEMoveDetail.ExternalMoveId == firstTrippedMove?.ExternalMoveId
                || (NextMoveOfOnGoingMove != null && bEMoveDetail.ExternalMoveId == NextMoveOfOnGoingMove.ExternalMoveId);
        }

        /// <summary>
        /// Returns false, meaning not final, when the stored move is missing or has no TripNo. That
        /// lets the caller's manual-finish branch run, where the empty TripNo test sends it to the
        /// remaining-moves rule. Otherwise the move is final when its next move is missing, has no
        /// TripNo or is on another trip. Each call overwrites LastFinishedManualMove.
        /// </summary>
        protected bool IsLastFinishedManualMoveFinalMoveInTrip(string lastFinishedManualMoveId)
        {
            LastFinishedManualMove = _readMove.GetMoveById(lastFinishedManualMoveId);
            if (string.IsNullOrEmpty(LastFinishedManualMove?.TripNo))
            {
                return false;
            }

            NextMoveOfManualFinishedMove = LastFinishedManualMove != null ? _readMove.GetNextMoveAsPerSequence(LastFinishedManualMove) : null;

            return NextMoveOfManualFinishedMove == null
                || string.IsNullOrEmpty(NextMoveOfManualFinishedMove.TripNo)
                || LastFinishedManualMove.TripNo != NextMoveOfManualFinishedMove.TripNo;
        }

        /// <summary>
        /// Logs in again without the login screen. RestoreUserInBackground loads the stored user,
        /// or navigates to the login page when credentials are missing. The stored
        /// Security.Expiration value is then removed and the login task runs, and its result is
        /// handled in background mode. Because the method is async void, callers cannot await it,
        /// and exceptions raised after its first await do not reach a caller's try block.
        /// </summary>
        public async void LoginProcessInBackground()
        {
            if (!RestoreUserInBackground())
            {
                return;
            }
            SessionHelper.Current.RemoveValue("Security.Expiration");
            _appseeService.RecordScreenAction("LOGIN_ACTION_AUTOMATIC");
            BEResult result = await TaskManager.Current.ExecuteTaskAsync<BEResult>(CreateLoginRequest());
            HandleResultLogin(result, () => { }, true);
        }

        /// <summary>
        /// Returns true only when a stored user has both driverId and Password. Otherwise it pushes
        /// the login page without awaiting it and returns false, so the background login stops.
        /// </summary>
        private bool RestoreUserInBackground()
        {
            if (RetriveActiveUser() == null || string.IsNullOrEmpty(userData.driverId) || string.IsNullOrEmpty(userData.Password))
            {
                _navigator.PushAsync<LoginViewModel>();
                return false;
            }
            if (userData == null)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Fills the login task from the stored user. driverId and Password are passed through
        /// Crypto.Decrypt, Imei takes the value from GetMACAddress, Version comes from GetVersion
        /// on _version, and DeviceOs is the lowercase runtime platform name. userData must already
        /// be set, which RestoreUserInBackground checks first.
        /// </summary>
        private LoginTask CreateLoginRequest()
        {
            string macAddress = _networkInfoManager.GetMACAddress();
            LoginTask loginTask = new LoginTask();
            _webServiceCallingInfomationProvider.FillTaskDefinition(ref loginTask);
            loginTask.User = Crypto.Decrypt(userData.driverId);
            loginTask.Password = Crypto.Decrypt(userData?.Password);
            loginTask.Imei = macAddress;
            loginTask.Version = _networkInfoManager.GetVersion(_version);
            loginTask.DeviceOs = Device.RuntimePlatform.ToLower();
            return loginTask;
        }

        /// <summary>
        /// Turns a login result into session state and messages. Result 0 for an RO user clears the
        /// stored expiry, the alert-shown flags and the background flag, and runs action unless in
        /// background mode; a non-RO user only gets an alert. Result 1 maps to invalid grant and 99
        /// to its message or a connection text. Results 32 and 33 with a message show a warning and
        /// clear the session like a success, and 33 also removes Security.Expiration and may open a
        /// fixed link.
        /// </summary>
        public async void HandleResultLogin(BEResult result, Action action, bool isBackground)
        {
            string messageLogin = string.Empty;
            string displayTitle = Resources.Strings.AppResources.error;

            if (result.Result == 0)
            {
                // IsROUser is nullable and read with .Value, so a success result must carry it or
                // this line throws InvalidOperationException.
                if (!result.IsROUser.Value)
                {
                    messageLogin = Resources.Strings.AppResources.not_isro_driver;
                    await Application.Current.MainPage.DisplayAlert(
                        Resources.Strings.AppResources.error,
                        messageLogin,
                        Resources.Strings.AppResources.dialog_confirm_btn_ok);
                    return;
                }
                SessionHelper.Current.RemoveValue("SESSION_EXPIRATION_KEY");
                SessionHelper.Current.RemoveValue("SESSION_EXPIRE_ALERT_SHOWN");
                SessionHelper.SetSessionAlertValue(false);
                LoginHelper.isSessionExpiredInBackground = false;
                if (!isBackground)
                {
                    action();
                }
            }
            else if (result.Result == 1)
            {
                messageLogin = Resources.Strings.AppResources.invalid_grant_message;
            }
            else if (result.Result == 99)
            {
                if (string.IsNullOrEmpty(result.ResultMessage))
                {
                    messageLogin = Events.GetMessage(result.Result);
                    displayTitle = Resources.Strings.AppResources.dialog_connection_title;
                }
                else
                {
                    messageLogin = result.ResultMessage;
                }
            }
            else if (result.Result == 32)
            {
                if (string.IsNullOrEmpty(result.ResultMessage))
                {
                    messageLogin = Events.GetMessage(result.Result);
                    displayTitle = Resources.Strings.AppResources.dialog_connection_title;
                }
                else
                {
                    await ShowOkAlert(Resources.Strings.AppResources.warning, result.ResultMessage);
                    SessionHelper.Current.RemoveValue("SESSION_EXPIRATION_KEY");
                    SessionHelper.Current.RemoveValue("SESSION_EXPIRE_ALERT_SHOWN");
                    SessionHelper.SetSessionAlertValue(false);
                    LoginHelper.isSessionExpiredInBackground = false;
                    if (!isBackground)
                    {
                        action();
                    }
                }
            }
            else if (result.Result == 33)
            {
                if (string.IsNullOrEmpty(result.ResultMessage))
                {
                    messageLogin = Events.GetMessage(result.Result);
                    displayTitle = Resources.Strings.AppResources.dialog_connection_title;
                }
                else
                {
                    await ShowOkAlert(Resources.Strings.AppResources.warning, result.ResultMessage);
                    SessionHelper.Current.RemoveValue("SESSION_EXPIRATION_KEY");
                    SessionHelper.Current.RemoveValue("SESSION_EXPIRE_ALERT_SHOWN");
                    SessionHelper.SetSessionAlertValue(false);
                    LoginHelper.isSessionExpiredInBackground = false;
                    _persistentStorageManager.RemoveValue("Security.Expiration");
                    // On Android with App.IsELDEnabled, the message is kept so that the common
                    // tail below shows it. On Android without that setting, and on every other
                    // platform, Launcher opens a fixed link and messageLogin stays empty, so no
                    // further alert follows.
                    if (Device.RuntimePlatform == Device.Android)
                    {
                        if (App.IsELDEnabled)
                        {
                            messageLogin = result.ResultMessage;
                        }
                        else
                        {
                            await Xamarin.Essentials.Launcher.OpenAsync(new Uri("https://play.google.com/store/apps/details?id=YOUR_ANDROID_PACKAGE_ID"));
                        }
                    }
                    else
                    {
                        await Xamarin.Essentials.Launcher.OpenAsync(new Uri("https://apps.apple.com/us/app/YOUR_APP/idYOUR_APP_STORE_ID"));
                    }
                }
            }
            else
            {
                messageLogin = Events.GetMessage(result.Result);
            }

            // In background mode a non-empty message is only logged; the main thread then shows
            // the once-only session alert and pushes the login page. An empty message counts as
            // success and is only logged. In foreground mode the alert title is always the error
            // string, so displayTitle is used only in the background log line.
            if (isBackground)
            {
                if (!string.Empty.Equals(messageLogin))
                {
                    _logger.LogError("BackGround LoginResult: " + displayTitle + " : " + messageLogin);
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        await ShowSessionExpiredAlert();
                        await _navigator.PushAsync<LoginViewModel>();
                    });
                }
                else
                {
                    _logger.LogInfo("BackGround LoginResult: Success");
                }
            }
            else if (!string.Empty.Equals(messageLogin))
            {
                await Application.Current.MainPage.DisplayAlert(
                    Resources.Strings.AppResources.error,
                    messageLogin,
                    Resources.Strings.AppResources.dialog_confirm_btn_ok);
            }
        }

        /// <summary>
        /// Loads the user stored under the key UserName into the static userData and returns it. An
        /// ArgumentException from the repository is logged, recorded as an event, shown as a
        /// restart alert on the main thread and broadcast as DatabaseError. In that case userData
        /// keeps its previous value, and that value is returned.
        /// </summary>
        public BEUser RetriveActiveUser()
        {
            try
            {
                userData = _userRepository.FindByKey("UserName");
            }
            catch (ArgumentException ex)
            {
                string errorMessage = $"User repository Error {ex}";
                _logger.LogError(errorMessage);
                _appseeService.RecordEvent("EXCEPTION: " + errorMessage);
                Device.BeginInvokeOnMainThread(async () =>
                {
                    await Application.Current.MainPage.DisplayAlert("Error", "App has encountered an error. Please restart the app", "Accept");
                });
                MessagingCenter.Send(DataBaseErrorMessage.Instance, "DatabaseError");
            }
            return userData;
        }

        /// <summary>
        /// Builds the chassis container.
        /// </summary>
        /// <param name="DetailGeneral">Detail general.</param>
        protected void BuildChassisContainer(BEMoveDetail DetailGeneral)
        {
            // Fills the container, chassis and seal inputs for a move. A container number on the
            // move, or LoadType C or CHOW, sets egy, and a chassis number sets existChassis. This
            // class only ever sets these flags to true, so they keep earlier values across calls
            // on one instance. All enable flags start at 0, and the chassis starts hidden-off and
            // not dark, before the cases below change them.
            string containerObtained = DetailGeneral.GetContainerNumber();
            if (!string.IsNullOrEmpty(containerObtained))
            {
                Container = containerObtained;
                egy = true;
            }

            if (DetailGeneral.LoadType.Equals("C") || DetailGeneral.LoadType.Equals("CHOW"))
            {
                egy = true;
            }

            string chassisObtained = DetailGeneral.GetChassisNumber();
            if (!string.IsNullOrEmpty(chassisObtained))
            {
                Chassis = chassisObtained;
                existChassis = true;
            }

            EnableContainer = 0;
            EnableChassis = 0;
            EnableContainerOk = 0;

            DarkChassis = false;
            HideChassis = true;

            // The seal number field is shown only for LoadType LD.
            IsSealNumberVisible = DetailGeneral.LoadType == "LD";

            // The size/type pickers are editable only when the move carries neither a size nor a
            // type. The container picker is also locked for C and CHOW loads.
            EnableContainerST = (string.IsNullOrEmpty(DetailGeneral.Container_Type)
                                  && string.IsNullOrEmpty(DetailGeneral.Container_Size)
                                  && DetailGeneral.LoadType != "C" && DetailGeneral.LoadType != "CHOW");
            EnableChassisST = (string.IsNullOrEmpty(DetailGeneral.Chassis_Size)
                                  && string.IsNullOrEmpty(DetailGeneral.Chassis_Type));

            string localContainerSize = DetailGeneral.GetLocalContainerSize();
            string localContainerType = DetailGeneral.GetLocalContainerType();
            string localChassisSize = DetailGeneral.GetLocalChassisSize();
            string localChassisType = DetailGeneral.GetLocalChassisType();

            // IF BE HAS SIZE AND TYPE VALIDATE AND GET CODE, ELSE - USER PICKS THEIR OWN SIZE AND TYPE.
            if (!string.IsNullOrEmpty(localContainerType) && !string.IsNullOrEmpty(localContainerSize))
            {
                // GetSTCodeFromST searches ContainerSTList and ChassisSTList, so
                // BuildContainerChassisSizeType must have filled them before this runs.
                SelectedContainerST = EquipmentSTHelper.GetSTCodeFromST(ContainerSTList, localContainerSize, localContainerType);
            }
            if (!string.IsNullOrEmpty(localChassisSize) && !string.IsNullOrEmpty(localChassisType))
            {
                SelectedChassisST = EquipmentSTHelper.GetSTCodeFromST(ChassisSTList, localChassisSize, localChassisType);
            }

            // Runs when either number is missing. For a missing chassis, a container size/type
            // that is not both 53 and TR and not TRL replaces the chassis list through
            // GetChassisListFromContainerSize and enables chassis entry. For example, size 40 with
            // type TR passes, while size 53 with TR does not. A non-trailer move with its own
            // chassis size and type, or a C/CHOW load, enables entry with the full list. Otherwise
            // the chassis is darkened and hidden.
            if (!egy || !existChassis)
            {
                if (!existChassis)
                {
                    if (!string.IsNullOrEmpty(localContainerType) && !string.IsNullOrEmpty(localContainerSize) &&
                        ((!localContainerSize.Equals("53") || !localContainerType.Equals("TR"))
                         && (!localContainerType.Equals("TRL"))))
                    {
                        ListOfChassisST = EquipmentSTHelper.GetChassisListFromContainerSize(ChassisSTList, localContainerSize);
                        OnPropertyChanged("ListOfChassisST");
                        EnableChassis = 1;
                        EnableContainerOk = 1;
                        Chassis = DetailGeneral.GetLocalChassisNumber();
                    }
                    else if (!string.IsNullOrEmpty(DetailGeneral.Chassis_Size) && !string.IsNullOrEmpty(DetailGeneral.Chassis_Type) &&
                            !IsTrailerTypeMove(DetailGeneral))
                    {
                        EnableChassis = 1;
                        EnableContainerOk = 1;
                        Chassis = DetailGeneral.GetLocalChassisNumber();
                    }
                    else if (DetailGeneral.LoadType.Equals("C") || DetailGeneral.LoadType.Equals("CHOW"))
                    {
                        EnableChassis = 1;
                        EnableContainerOk = 1;
                        Chassis = DetailGeneral.GetLocalChassisNumber();
                    }
                    else
                    {
                        DarkChassis = true;
                        HideChassis = false;
                    }
                }
                // For a missing container number, container entry is enabled, the OK action is
                // enabled, and the field is prefilled with the locally saved container number.
                if (!egy)
                {
                    if (!DetailGeneral.LoadType.Equals("C") || !DetailGeneral.LoadType.Equals("CHOW"))
                    {
                        EnableContainer = 1;
                        EnableContainerOk = 1;
                        Container = DetailGeneral.GetLocalContainerNumber();
                    }
                }
            }

            // The field shows the locally saved seal value, but whether it can be edited depends
            // on the move's own SealNumbers: an empty value makes it editable and enables the OK
            // action.
            SealNumbers = DetailGeneral.GetLocalSealNumber();
            if (string.IsNullOrEmpty(DetailGeneral.SealNumbers))
            {
                EnableSealNumbers = true;
                EnableContainerOk = 1;
            }
            else
            {
                EnableSealNumbers = false;
            }
        }

        /// <summary>
        /// Recomputes the chassis inputs after the user picks a container size/type, reading that
        /// size and type back from SelectedContainerST through ContainerSTList. When no chassis
        /// number exists, SelectedChassisST takes the move's chassis size/type code or the 99
        /// placeholder, and then the same 53 TR / TRL rule as in BuildChassisContainer applies. In
        /// the else branch, a real chassis pick enables entry, while the placeholder clears Chassis
        /// and hides it.
        /// </summary>
        protected void BuildChassisAfterSTUpdate(BEMoveDetail DetailGeneral)
        {
            EnableChassis = 0;
            EnableChassisST = (string.IsNullOrEmpty(DetailGeneral.Chassis_Size)
                                  && string.IsNullOrEmpty(DetailGeneral.Chassis_Type));

            DarkChassis = false;
            HideChassis = true;

            string contSelectedSize = string.Empty;
            string contSelectedType = string.Empty;
            if (!string.IsNullOrEmpty(SelectedContainerST))
            {
                contSelectedSize = EquipmentSTHelper.GetSizeCodeFromSTCode(ContainerSTList, SelectedContainerST);
                contSelectedType = EquipmentSTHelper.GetTypeCodeFromSTCode(ContainerSTList, SelectedContainerST);
            }

            if (!existChassis)
            {
                SelectedChassisST = (!string.IsNullOrEmpty(DetailGeneral.Chassis_Size) && !string.IsNullOrEmpty(DetailGeneral.Chassis_Type)) ?
                                            EquipmentSTHelper.GetSTCodeFromST(ChassisSTList, DetailGeneral.Chassis_Size, DetailGeneral.Chassis_Type) :
                                                getIndexOfByCodeChassisST(ChassisSTList, "99");
                if (!string.IsNullOrEmpty(contSelectedType) && !string.IsNullOrEmpty(contSelectedSize) &&
                    ((!contSelectedSize.Equals("53") || !contSelectedType.Equals("TR"))
                     && (!contSelectedType.Equals("TRL"))))
                {
                    ListOfChassisST = EquipmentSTHelper.GetChassisListFromContainerSize(ChassisSTList, contSelectedSize);
                    OnPropertyChanged("ListOfChassisST");
                    EnableChassis = 1;
                    EnableContainerOk = 1;
                }
                else
                {
                    if (!SelectedChassisST.Equals("99"))
                    {
                        EnableChassis = 1;
                        EnableContainerOk = 1;
                    }
                    else
                    {
                        Chassis = string.Empty;
                        DarkChassis = true;
                        HideChassis = false;
                    }
                }
            }
        }

        /// <summary>
        /// Works like BuildTemperature, but takes the container type from the picked
        /// SelectedContainerST instead of the move, builds the unit list only if none exists yet,
        /// and skips the locally saved temperature fallback. A reefer type, as
        /// MoveHelper.IsContainerReefer judges it, enables value and unit with C selected. Server
        /// values then lock their fields, and EnableTemperatureOk becomes 0 when both are locked. A
        /// non-reefer type clears Temperature, and no type leaves it at "0".
        /// </summary>
        protected void BuildTemperatureAfterST(BEMoveDetail DetailGeneral)
        {
            EnableTemperatureOk = 1;
            Temperature = selPckrTemperature = "0";
            IsTemperatureRequired = false;
            IsTemperatureEnabled = false;

            // The unit list is parsed from a fixed "code-name|code-name" string: entry 0 gives
            // code C with name Celsius and entry 1 gives code F with name Fahrenheit, which is why
            // strTempUnit[0] is used as the default.
            string temperatureUnit = "C-Celsius|F-Fahrenheit";
            char listSeparator = '|'; char splitSeparator = '-';

            string[] strTempUnit = temperatureUnit.Split(listSeparator);
            string typeCode = string.Empty;

            if (!string.IsNullOrEmpty(SelectedContainerST))
            {
                typeCode = EquipmentSTHelper.GetTypeCodeFromSTCode(ContainerSTList, SelectedContainerST);
            }

            if (!string.IsNullOrEmpty(typeCode))
            {
                if (MoveHelper.IsContainerReefer(typeCode))
                {
                    // Set Default to Celcius
                    selPckrTemperature = strTempUnit[0].Split(splitSeparator)[0];

                    if (LstPckrTemperature == null)
                    {
                        var resultLstPckrTemperature = new List<Temperature>();
                        resultLstPckrTemperature.Add(new Temperature { Code = strTempUnit[0].Split(splitSeparator)[0], Name = strTempUnit[0].Split(splitSeparator)[1] });
                        resultLstPckrTemperature.Add(new Temperature { Code = strTempUnit[1].Split(splitSeparator)[0], Name = strTempUnit[1].Split(splitSeparator)[1] });
                        LstPckrTemperature = new ObservableCollection<Temperature>(resultLstPckrTemperature);
                    }
                    
                    selPckrTemperature = strTempUnit[0].Split(splitSeparator)[0];
                    Temperature = string.Empty;

                    IsTemperatureUnitEnabled = IsTemperatureRequired = IsTemperatureEnabled = true;
                    if (!string.IsNullOrEmpty(DetailGeneral.Container_Temp))
                    {
                        IsTemperatureEnabled = false;
                        Temperature = DetailGeneral.Container_Temp;
                    }
                    if (!string.IsNullOrEmpty(DetailGeneral.Container_Temp_Unit))
                    {
                        IsTemperatureUnitEnabled = false;
                        selPckrTemperature = DetailGeneral.Container_Temp_Unit;
                    }
                    if ((!IsTemperatureEnabled) && !IsTemperatureUnitEnabled)
                    {
                        EnableTemperatureOk = 0;
                    }
                }
                else
                {
                    Temperature = string.Empty;
                }
            }

        }

        /// <summary>
        /// Rebuilds both size/type lists from the first stored size-type record. Each list starts
        /// with a placeholder coded 99; container entries come from families 2 and 6 and chassis
        /// entries from family 1, each sorted by numeric size code and copied into new objects.
        /// Convert.ToInt32 treats a null size code as 0 and throws on a non-numeric one. Both lists
        /// are then published and both selections set to the placeholder 99.
        /// </summary>
        protected void BuildContainerChassisSizeType()
        {
            this.ContainerSTList.Clear();
            this.ChassisSTList.Clear();

            var sizeTypes = _beSizeTypeRepository.GetAll().FirstOrDefault();

            BEEquipmentSizeType sizeType = null;
            sizeType = new BEEquipmentSizeType();
            sizeType.EqpSizeTypeDescription = "Select Size & Type";
            sizeType.EqpSizeTypeCode = "99";
            sizeType.EqpSizecode = null;
            sizeType.EqpTypecode = null;
            this.ContainerSTList.Add(sizeType);

            BEEquipmentSizeType csizeType = null;
            csizeType = new BEEquipmentSizeType();
            csizeType.EqpSizeTypeDescription = "Select Size & Type";
            csizeType.EqpSizeTypeCode = "99";
            csizeType.EqpSizecode = null;
            csizeType.EqpTypecode = null;
            this.ChassisSTList.Add(csizeType);

            if (sizeTypes != null)
            {
                var csTypes = sizeTypes.EqpSizeTypes.Where(st => st.EqpFamilyId == 2 || st.EqpFamilyId == 6)
                    .OrderBy(st => Convert.ToInt32(st.EqpSizecode))
                    .Select(st => st).ToList();

                var chTypes = sizeTypes.EqpSizeTypes.Where(st => st.EqpFamilyId == 1)
                    .OrderBy(st => Convert.ToInt32(st.EqpSizecode))
                    .Select(st => st).ToList();

                foreach (var cTypes in csTypes)
                {
                    sizeType = new BEEquipmentSizeType();
                    sizeType.EqpSizeTypeDescription = cTypes.EqpSizeTypeDescription;
                    sizeType.EqpSizeTypeCode = cTypes.EqpSizeTypeCode;
                    sizeType.EqpSizecode = cTypes.EqpSizecode;
                    sizeType.EqpTypecode = cTypes.EqpTypecode;
                    this.ContainerSTList.Add(sizeType);
                }

                foreach (var chType in chTypes)
                {
                    csizeType = new BEEquipmentSizeType();
                    csizeType.EqpSizeTypeDescription = chType.EqpSizeTypeDescription;
                    csizeType.EqpSizeTypeCode = chType.EqpSizeTypeCode;
                    csizeType.EqpSizecode = chType.EqpSizecode;
                    csizeType.EqpTypecode = chType.EqpTypecode;
                    this.ChassisSTList.Add(csizeType);
                }
            }

            ListOfContainerST = ContainerSTList;
            OnPropertyChanged("ListOfContainerST");

            ListOfChassisST = ChassisSTList;
            OnPropertyChanged("ListOfChassisST");

            SelectedContainerST = getIndexOfByCodeContainerST(ContainerSTList, "99");
            SelectedChassisST = getIndexOfByCodeChassisST(ChassisSTList, "99");

        }

        /// <summary>
        /// Returns the matching trimmed code itself rather than a position. When nothing matches it
        /// returns the placeholder description text. Entries are trimmed before comparing, so a
        /// null EqpSizeTypeCode in an entry checked before the match throws. Example: searching
        /// "99" in a freshly built list returns "99" from entry 0.
        /// </summary>
        public string getIndexOfByCodeContainerST(List<BEEquipmentSizeType> containerST, string code)
        {
            for (var i = 0; i < containerST.Count; i++)
            {
                var codeST = containerST.ElementAt(i).EqpSizeTypeCode.Trim();
                if (codeST.Equals(code))
                {
                    return codeST;
                }
            }
            return "Select Size & Type";
        }
        /// <summary>
        /// Same search over the chassis list, with the same return values.
        /// </summary>
        public string getIndexOfByCodeChassisST(List<BEEquipmentSizeType> chassisST, string code)
        {
            for (var i = 0; i < chassisST.Count; i++)
            {
                var codeST = chassisST.ElementAt(i).EqpSizeTypeCode.Trim();
                if (codeST.Equals(code))
                {
                    return codeST;
                }

            }
            return "Select Size & Type";
        }

        /// <summary>
        /// Writes the picked container size and type codes onto the move and saves it, but only
        /// when the move has neither value yet and a pick exists. A move that already has a size or
        /// a type is left as it is.
        /// </summary>
        public void UpdateContainerST(BEMoveDetail DetailGeneral)
        {
            if (string.IsNullOrEmpty(DetailGeneral.Container_Size)
            && string.IsNullOrEmpty(DetailGeneral.Container_Type) && !string.IsNullOrEmpty(SelectedContainerST))
            {
                DetailGeneral.Container_Size = EquipmentSTHelper.GetSizeCodeFromSTCode(ContainerSTList, SelectedContainerST);
                DetailGeneral.Container_Type = EquipmentSTHelper.GetTypeCodeFromSTCode(ContainerSTList, SelectedContainerST);
                _readMove.UpdateMove(DetailGeneral);
            }
        }

        public void UpdateChassisST(BEMoveDetail DetailGeneral)
        {
            if (string.IsNullOrEmpty(DetailGeneral.Chassis_Size)
              && string.IsNullOrEmpty(DetailGeneral.Chassis_Type) && !string.IsNullOrEmpty(SelectedChassisST))
            {
                DetailGeneral.Chassis_Size = EquipmentSTHelper.GetSizeCodeFromSTCode(ChassisSTList, SelectedChassisST);
                DetailGeneral.Chassis_Type = EquipmentSTHelper.GetTypeCodeFromSTCode(ChassisSTList, SelectedChassisST);
                _readMove.UpdateMove(DetailGeneral);
            }
        }

        /// <summary>
        /// Bindable damage-status fields set by BuildContainerChassisDamage. The Enable and
        /// IsEnabled members are ints used as 0/1 flags, and the two Required bools are read by
        /// ContainerChassisDamageValidation.
        /// </summary>
        public int EnableContainerDamageOk
        {
            get { return _enableContainerDamageOk; }
            set { SetProperty(ref _enableContainerDamageOk, value); }
        }
        public int EnableChassisDamageOk
        {
            get { return _enableChassisDamageOk; }
            set { SetProperty(ref _enableChassisDamageOk, value); }
        }

        public int IsContainerDamageEnabled
        {
            get { return _isContainerDamageEnabled; }
            set { SetProperty(ref _isContainerDamageEnabled, value); }
        }
        public bool IsContainerDamageRequired
        {
            get { return _isContainerDamageRequired; }
            set { SetProperty(ref _isContainerDamageRequired, value); }
        }

        public int IsChassisDamageEnabled
        {
            get { return _isChassisDamageEnabled; }
            set { SetProperty(ref _isChassisDamageEnabled, value); }
        }
        public bool IsChassisDamageRequired
        {
            get { return _isChassisDamageRequired; }
            set { SetProperty(ref _isChassisDamageRequired, value); }
        }

        public string TitleDescription
        {
            get { return _titleDescription; }
            set { SetProperty(ref _titleDescription, value); }
        }

        /// <summary>
        /// Picker items for the damage status, which reuse the Temperature item type for their code
        /// and name pairs.
        /// </summary>
        public IEnumerable<Temperature> LstPckrYesNo
        {
            get { return _lstPckrYesNo; }
            protected set { SetProperty(ref _lstPckrYesNo, value); }
        }

        /// <summary>
        /// Selected damage code: 99 while nothing has been chosen, otherwise 0 or 1 from
        /// LstPckrYesNo.
        /// </summary>
        public string selPckrContainerDamage
        {
            get { return _selPckrContainerDamage; }
            set { SetProperty(ref _selPckrContainerDamage, value); }
        }
        public string selPckrChassisDamage
        {
            get { return _selPckrChassisDamage; }
            set { SetProperty(ref _selPckrChassisDamage, value); }
        }

        /// <summary>
        /// Prepares the damage pickers. It resets them to not required, then returns early when
        /// CurrentState() is below 1003 or damage status is not mandatory. Otherwise it builds
        /// --Select-- (99), No (0) and Yes (1) and selects 99 for both pickers. Each picker is
        /// editable only at state exactly 1003. A damage value already on the move fills and locks
        /// its picker. The chassis picker stays not required when DarkChassis is set, so
        /// BuildChassisContainer must run first.
        /// </summary>
        protected void BuildContainerChassisDamage(BEMoveDetail DetailGeneral)
        {
            EnableContainerDamageOk = 1;
            EnableChassisDamageOk = 1;

            IsContainerDamageRequired = false;
            IsChassisDamageRequired = false;
            IsContainerDamageEnabled = 0;
            IsChassisDamageEnabled = 0;

            if (DetailGeneral.CurrentState() < 1003)
            {
                return;
            }

            if (!DetailGeneral.IsDamageStatusMandatory)
            {
                return;
            }

            TitleDescription = Resources.Strings.AppResources.msg_damage_status_reqd;


            char listSeparator = '|'; char splitSeparator = '-';

            string temperatureUnit = "0-No|1-Yes";

            string[] strTempUnit = temperatureUnit.Split(listSeparator);

            var resultLstPckrYesNo = new List<Temperature>();
            
            //Default message
            resultLstPckrYesNo.Add(new Temperature { Code = "99", Name = "--Select--" });
            
            resultLstPckrYesNo.Add(new Temperature { Code = strTempUnit[0].Split(splitSeparator)[0], Name = strTempUnit[0].Split(splitSeparator)[1] });
            resultLstPckrYesNo.Add(new Temperature { Code = strTempUnit[1].Split(splitSeparator)[0], Name = strTempUnit[1].Split(splitSeparator)[1] });
            LstPckrYesNo = new ObservableCollection<Temperature>(resultLstPckrYesNo);

            selPckrContainerDamage = "99";
            selPckrChassisDamage = "99";

            IsContainerDamageRequired = ShowOrHideContainerDamage(DetailGeneral);

            if (IsContainerDamageRequired)
            {
                if (DetailGeneral.CurrentState() > 1003)
                {
                    IsContainerDamageEnabled = 0;
                }
                else
                {
                    IsContainerDamageEnabled = 1;
                }
            }
            if (DetailGeneral.ContainerDamaged != null)
            {
                IsContainerDamageEnabled = 0;
                EnableContainerDamageOk = 0;
                // The ElementAt indexes rely on the list order built above: 0 is the placeholder,
                // 1 is No and 2 is Yes. For example, ContainerDamaged true selects code 1, and
                // false selects code 0.
                selPckrContainerDamage = DetailGeneral.ContainerDamaged.Value ? LstPckrYesNo.ElementAt(2).Code : LstPckrYesNo.ElementAt(1).Code;
            }

            IsChassisDamageRequired = ShowOrHideChassisDamage(DetailGeneral);

            if (IsChassisDamageRequired)
            {
                if (DetailGeneral.CurrentState() > 1003)
                {
                    IsChassisDamageEnabled = 0;
                }
                else
                {
                    IsChassisDamageEnabled = 1;
                }
            }
            if (DetailGeneral.ChassisDamaged != null)
            {
                IsChassisDamageEnabled = 0;
                EnableChassisDamageOk = 0;
                selPckrChassisDamage = DetailGeneral.ChassisDamaged.Value ? LstPckrYesNo.ElementAt(2).Code : LstPckrYesNo.ElementAt(1).Code;
            }
        }

        /// <summary>
        /// Required when damage status is mandatory and the state is at least 1003. The early
        /// returns in BuildContainerChassisDamage already guarantee both, so when called from there
        /// it returns true.
        /// </summary>
        private bool ShowOrHideContainerDamage(BEMoveDetail DetailGeneral)
        {
            if (DetailGeneral.IsDamageStatusMandatory)
            {
                if (DetailGeneral.CurrentState() < 1003)
                {
                    return false;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Same rule as the container check, except that a darkened chassis is never required. A
        /// move whose chassis BuildChassisContainer hid therefore needs only the container damage
        /// answer.
        /// </summary>
        private bool ShowOrHideChassisDamage(BEMoveDetail DetailGeneral)
        {
            if (DarkChassis)
                return false;

            if (DetailGeneral.IsDamageStatusMandatory)
            {
                if (DetailGeneral.CurrentState() < 1003)
                {
                    return false;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Bindable temperature fields shared by BuildTemperature, BuildTemperatureAfterST and
        /// TemperatureValidation. selPckrTemperature holds the unit code, and TemperatureValidation
        /// uses it to choose which range check runs.
        /// </summary>
        public int EnableTemperatureOk
        {
            get { return _enableTemperatureOk; }
            set { SetProperty(ref _enableTemperatureOk, value); }
        }

        public IEnumerable<Temperature> LstPckrTemperature
        {
            get { return _lstPckrTemperature; }
            protected set { SetProperty(ref _lstPckrTemperature, value); }
        }

        public string selPckrTemperature
        {
            get { return _selPckrTemperature; }
            set
            {
                SetProperty(ref _selPckrTemperature, value);
            }
        }

        public bool IsTemperatureEnabled
        {
            get
            {
                return _isTemperatureEnabled;
            }
            set
            {
                SetProperty(ref _isTemperatureEnabled, value);
            }
        }

        public bool IsTemperatureUnitEnabled
        {
            get
            {
                return _isTemperatureUnitEnabled;
            }
            set
            {
                SetProperty(ref _isTemperatureUnitEnabled, value);
            }
        }

        public bool IsTemperatureRequired
        {
            get
            {
                return _isTemperatureRequired;
            }
            set
            {
                SetProperty(ref _isTemperatureRequired, value);
            }
        }

        public string Temperature
        {
            get { return _temperature; }
            set { SetProperty(ref _temperature, value); }
        }

        /// <summary>
        /// Sets up the temperature inputs from the move's locally resolved container type. A
        /// missing or non-reefer type keeps the defaults: Temperature and unit "0", not required,
        /// not enabled. For a reefer, the C/F list is rebuilt, C is selected, and value and unit
        /// are enabled. A server temperature or unit locks its field, and with no server
        /// temperature the locally saved LocalTemperature and its unit, if present, are restored.
        /// When both fields are locked, EnableTemperatureOk becomes 0.
        /// </summary>
        protected void BuildTemperature(BEMoveDetail DetailGeneral)
        {
            string typeCode = DetailGeneral.GetLocalContainerType();

            EnableTemperatureOk = 1;
            Temperature = selPckrTemperature = "0";
            IsTemperatureRequired = false;
            IsTemperatureEnabled = false;

            if (string.IsNullOrEmpty(typeCode))
            {
                return;
            }

            if (!MoveHelper.IsContainerReefer(typeCode))
            {
                return;
            }

            string temperatureUnit = "C-Celsius|F-Fahrenheit";
            char listSeparator = '|'; char splitSeparator = '-';

            string[] strTempUnit = temperatureUnit.Split(listSeparator);

            // Set Default to Celcius
            selPckrTemperature = strTempUnit[0].Split(splitSeparator)[0];

            var resultLstPckrTemperature = new List<Temperature>();
            resultLstPckrTemperature.Add(new Temperature { Code = strTempUnit[0].Split(splitSeparator)[0], Name = strTempUnit[0].Split(splitSeparator)[1] });
            resultLstPckrTemperature.Add(new Temperature { Code = strTempUnit[1].Split(splitSeparator)[0], Name = strTempUnit[1].Split(splitSeparator)[1] });
            LstPckrTemperature = new ObservableCollection<Temperature>(resultLstPckrTemperature);
            selPckrTemperature = strTempUnit[0].Split(splitSeparator)[0];
            Temperature = string.Empty;
            IsTemperatureUnitEnabled = IsTemperatureRequired = IsTemperatureEnabled = true;
            if (!string.IsNullOrEmpty(DetailGeneral.Container_Temp))
            {
                IsTemperatureEnabled = false;
                Temperature = DetailGeneral.Container_Temp;
            }
            if (!string.IsNullOrEmpty(DetailGeneral.Container_Temp_Unit))
            {
                IsTemperatureUnitEnabled = false;
                selPckrTemperature = DetailGeneral.Container_Temp_Unit;
            }

            if (string.IsNullOrEmpty(Temperature) && !string.IsNullOrEmpty(DetailGeneral.LocalTemperature))
            {
                Temperature = DetailGeneral.LocalTemperature;
                selPckrTemperature = !string.IsNullOrEmpty(DetailGeneral.LocalTemperatureUnit) ? DetailGeneral.LocalTemperatureUnit : selPckrTemperature;
            }

            if ((!IsTemperatureEnabled) && !IsTemperatureUnitEnabled)
            {
                EnableTemperatureOk = 0;
            }
        }

        /// <summary>
        /// Validates the container only when EnableContainer is not 0, and returns Result 1 with a
        /// message at the first failure. An empty number fails only for LoadType L, LD, E or MT;
        /// other loads get the BEResult as constructed. A placeholder pick 99 fails. Size and type
        /// come from the move, or from the pick when both are empty. Fewer than 10 characters fails
        /// unless IsTrailer accepts the entry.
        /// </summary>
        protected BEResult ContainerValidation(BEMoveDetail DetailGeneral)
        {
            BEResult Result = new BEResult();

            if (EnableContainer == 0)
            {
                Result.Result = 0;
                Result.ResultMessage = "Success";
                return Result;
            }

            string mensaje = string.Empty;

            if (string.IsNullOrEmpty(Container))
            {
                if (DetailGeneral.LoadType.Equals("L") || DetailGeneral.LoadType.Equals("LD")
                    || DetailGeneral.LoadType.Equals("E") || DetailGeneral.LoadType.Equals("MT"))
                {
                    mensaje = string.Format(Resources.Strings.AppResources.mandatory_field, Resources.Strings.AppResources.containerNumber);
                    Result.Result = 1;
                    Result.ResultMessage = mensaje;
                }
            }
            else
            {
                if (SelectedContainerST != null && SelectedContainerST.Equals("99"))
                {
                    mensaje = string.Format(Resources.Strings.AppResources.mandatory_field, Resources.Strings.AppResources.lblContainerST);
                    Result.Result = 1;
                    Result.ResultMessage = mensaje;
                }
                else
                {
                    string size = !string.IsNullOrEmpty(DetailGeneral.Container_Size) ? DetailGeneral.Container_Size : string.Empty;
                    string type = !string.IsNullOrEmpty(DetailGeneral.Container_Type) ? DetailGeneral.Container_Type : string.Empty;
                    if (string.IsNullOrEmpty(size) && string.IsNullOrEmpty(type))
                    {
                        size = EquipmentSTHelper.GetSizeCodeFromSTCode(ContainerSTList, SelectedContainerST);
                        type = EquipmentSTHelper.GetTypeCodeFromSTCode(ContainerSTList, SelectedContainerST);
                    }

                    // Validacion de numeros de longitud menor a 10.
                    if (Container.Length < 10)
                    {
                        if (!DetailGeneral.IsTrailer(type, Container))
                        {
                            mensaje = type == "TRL" ? Resources.Strings.AppResources.tr_container_length : Resources.Strings.AppResources.container_length;
                            Result.Result = 1;
                            Result.ResultMessage = mensaje;
                        }
                    }
                    else
                    {
                        // Validacion de numeros alfanumericos
                        if (type != "TR" && type != "TRL" && ContainerChassisHelper.ValidFormatContainer(Container))
                        {
                            if (size.Equals("20") || size.Equals("40") || size.Equals("45") || ((type.Equals("110")) && size.Equals("53")))
                            {
                                // The check digit is computed from the first ten characters. A
                                // ten-character entry gets the digit appended to Container and
                                // passes. An eleven-character entry whose last character differs
                                // from it fails with container_check_digit. Longer entries that
                                // ValidFormatContainer accepted skip both branches and pass this
                                // step.
                                var checkDigit = CodeUtils.CalculateCheckDigit(Container.Substring(0, 10));
                                if (Container.Length == 11)
                                {
                                    if (!checkDigit.ToString().Equals(Container.Substring(10, 1)))
                                    {
                                        mensaje = Resources.Strings.AppResources.container_check_digit;
                                        Result.Result = 1;
                                        Result.ResultMessage = mensaje;
                                    }
                                }
                                else if (Container.Length == 10)
                                {
                                    Container = string.Format("{0}{1}", Container, checkDigit);
                                }
                            }
                        }
                        else
                        {
                            // For TRL, exactly ten characters pass and more fail with the trailer
                            // length text. TR skips the format checks entirely. Any other type
                            // whose number failed ValidFormatContainer gets containerFormat.
                            if ((Container.Length >= 10) && type == "TRL")
                            {
                                if (Container.Length > 10)
                                {
                                    mensaje = Resources.Strings.AppResources.tr_container_length;
                                    Result.Result = 1;
                                    Result.ResultMessage = mensaje;
                                }
                            }
                            else if (type != "TR" && type != "TRL")
                            {
                                mensaje = Resources.Strings.AppResources.containerFormat;
                                Result.Result = 1;
                                Result.ResultMessage = mensaje;
                            }
                        }
                    }
                }
            }
            return Result;
        }

        /// <summary>
        /// Validates the chassis when EnableChassis is not 0. An empty number fails as mandatory
        /// and a placeholder pick 99 fails. Sizes come from the move, or else from the picks, and
        /// are compared as integers, where Convert.ToInt32 throws on a non-numeric size. Example:
        /// container 40 with chassis 20 fails with chassisSizeErrorMsg, while chassis 45 goes on to
        /// the length check. Fewer than 6 characters, or a format rejected by ValidFormatChassis,
        /// also fail.
        /// </summary>
        protected BEResult ChassisValidation(BEMoveDetail DetailGeneral)
        {
            BEResult Result = new BEResult();

            if (EnableChassis == 0)
            {
                Result.Result = 0;
                Result.ResultMessage = "Success";
                return Result;
            }
            string mensaje = string.Empty;

            if (string.IsNullOrEmpty(Chassis))
            {
                mensaje = string.Format(Resources.Strings.AppResources.mandatory_field, Resources.Strings.AppResources.chassisNumber);
                Result.Result = 1;
                Result.ResultMessage = mensaje;
            }
            else
            {
                if (SelectedChassisST != null && SelectedChassisST.Equals("99"))
                {
                    mensaje = string.Format(Resources.Strings.AppResources.mandatory_field, Resources.Strings.AppResources.lblChassisST);
                    Result.Result = 1;
                    Result.ResultMessage = mensaje;
                }
                else
                {
                    string size = !string.IsNullOrEmpty(DetailGeneral.Container_Size) ? DetailGeneral.Container_Size : string.Empty;
                    if (string.IsNullOrEmpty(size))
                    {
                        size = EquipmentSTHelper.GetSizeCodeFromSTCode(ContainerSTList, SelectedContainerST);
                    }

                    string sizeChassis = !string.IsNullOrEmpty(DetailGeneral.Chassis_Size) ? DetailGeneral.Chassis_Size : string.Empty;
                    if (string.IsNullOrEmpty(sizeChassis))
                    {
                        sizeChassis = EquipmentSTHelper.GetSizeCodeFromSTCode(ChassisSTList, SelectedChassisST);
                    }

                    if (!string.IsNullOrEmpty(size) && !string.IsNullOrEmpty(sizeChassis) && (Convert.ToInt32(sizeChassis) < Convert.ToInt32(size)))
                    {
                        mensaje = Resources.Strings.AppResources.chassisSizeErrorMsg;
                        Result.Result = 1;
                        Result.ResultMessage = mensaje;
                    }
                    else if (Chassis.Length < 6)
                    {
                        mensaje = string.Format(Resources.Strings.AppResources.field_length_min, Resources.Strings.AppResources.chassisNumber, 6);
                        Result.Result = 1;
                        Result.ResultMessage = mensaje;
                    }
                    else
                    {
                        if (!ContainerChassisHelper.ValidFormatChassis(Chassis))
                        {
                            mensaje = Resources.Strings.AppResources.chassisFormat;
                            Result.Result = 1;
                            Result.ResultMessage = mensaje;
                        }
                    }
                }
            }
            return Result;
        }

        /// <summary>
        /// Skips the check when temperature is not required. Unit C runs ValidFormatCelsius and F
        /// runs ValidFormatFahrenheit; any other unit leaves the OK default. NOT_ALLOWED and both
        /// range results give Result 1 with a unit-specific message. Temperature and unit are
        /// copied onto the move only when validation is OK and the move's own Container_Type is a
        /// reefer, and this method does not call UpdateMove.
        /// </summary>
        protected BEResult TemperatureValidation(BEMoveDetail DetailGeneral)
        {
            BEResult Result = new BEResult();

            if (!IsTemperatureRequired)
            {
                Result.Result = 0;
                Result.ResultMessage = "Success";
                return Result;
            }

            TemperatureResult tempValidation = TemperatureResult.OK;

            // Validacion para datos de valor de temperatura acuerdo a su unidad
            if (selPckrTemperature.Equals("C"))
            {
                TemperatureHelper.ValidFormatCelsius(Temperature, out tempValidation);
            }
            else if (selPckrTemperature.Equals("F"))
            {
                TemperatureHelper.ValidFormatFahrenheit(Temperature, out tempValidation);
            }

            string message = string.Empty;
            switch (tempValidation)
            {
                case TemperatureResult.NOT_ALLOWED:
                    {
                        message = Resources.Strings.AppResources.invalid_temperature_value;
                        break;
                    }

                case TemperatureResult.OUT_OF_RANGE:
                case TemperatureResult.OUT_OF_RANGE_DECIMAL:
                    {
                        message = selPckrTemperature.Equals("C") ? Resources.Strings.AppResources.temp_celsius_range_out : Resources.Strings.AppResources.temp_fahrenheit_range_out;
                        break;
                    }
            }
            if (message.Length > 0)
            {
                Result.Result = 1;
                Result.ResultMessage = message;
            }
            // Fin Validacion para datos de valor de temperatura acuerdo a su unidad

            // Asignar los dos datos solo en este punto para garantizar que no sea null el selPicker y el campo Temperatura
            // Si hay un ERROR en algun campo, valor de temperatura o STATUS, no grabar nada
            if ((tempValidation == TemperatureResult.OK) && MoveHelper.IsContainerReefer(DetailGeneral.Container_Type))
            {
                DetailGeneral.Container_Temp = Temperature;
                DetailGeneral.Container_Temp_Unit = selPckrTemperature;
            }
            return Result;
        }

        /// <summary>
        /// Checks the damage answers only when CurrentState() is exactly 1003, the one state where
        /// BuildContainerChassisDamage makes the pickers editable. The container is tested first,
        /// so when both answers are missing only the container message comes back. At any other
        /// state, or with both answered, the BEResult is returned as constructed.
        /// </summary>
        protected BEResult ContainerChassisDamageValidation(BEMoveDetail DetailGeneral)
        {
            BEResult Result = new BEResult();

            string mensaje = string.Empty;

            if (DetailGeneral.CurrentState() == 1003)
            {
                if (IsContainerDamageRequired && selPckrContainerDamage.Equals("99"))
                {
                    mensaje = Resources.Strings.AppResources.msg_no_co_damage_selected;
                    Result.Result = 1;
                    Result.ResultMessage = mensaje;
                    return Result;
                }
                if (IsChassisDamageRequired && selPckrChassisDamage.Equals("99"))
                {
                    mensaje = Resources.Strings.AppResources.msg_no_ch_damage_selected;
                    Result.Result = 1;
                    Result.ResultMessage = mensaje;
                    return Result;
                }
            }
            return Result;
        }

        /// <summary>
        /// True when the move's local container is size 53 with type TR, or has type TRL at any
        /// size, but only when both size and type are present. For example, type TRL with no size
        /// gives false.
        /// </summary>
        public bool IsTrailerTypeMove(BEMoveDetail DetailGeneral)
        {
            var selectedContainerType = DetailGeneral.GetLocalContainerType();
            var contSelectedSize = DetailGeneral.GetLocalContainerSize();
            if (!string.IsNullOrEmpty(selectedContainerType) && !string.IsNullOrEmpty(contSelectedSize))
            {
                if ((contSelectedSize.Equals("53")
                    && selectedContainerType.Equals("TR"))
                    || (selectedContainerType.Equals("TRL")))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Handles a refresh message and does nothing while IsLoading is set. If MovesToPause has
        /// entries those moves are paused; otherwise the automatic refresh runs. The work runs on a
        /// pool thread through Task.Run, and the continuation calls UpdateUI and clears IsLoading
        /// whether the task succeeded or faulted. No scheduler is passed to ContinueWith, so
        /// UpdateUI is not moved to the main thread here. The catch only sees exceptions thrown
        /// while scheduling, and MovesToPause must not be null.
        /// </summary>
        protected void Current_RefreshMove(RefreshMoveMessage messaage)
        {
            if (IsLoading) return;
            try
            {
                IsLoading = true;                
                bool executeStopMove = false;
                if(messaage.MovesToPause.Count > 0)
                {
                    executeStopMove = true;
                }

                Task.Run(async () =>
                {
                    // process current moves
                    if (executeStopMove)
                    {
                        await PauseWorkOrders(messaage.MovesToPause);
                    }
                    else
                    {
                        await AutoRefreshMovesAsync();
                    }
                }).ContinueWith((t) =>
                {
                    UpdateUI();
                    IsLoading = false;
                });
            }
            catch (Exception ex)
            {
                _logger.LogError($"Exception in Current_RefreshMove:{ex}");
            }
        }       

        /// <summary>
        /// Refreshes the move list with OrderMove. Result 0 raises LastUpdated and records REFRESH.
        /// Result 99 restarts the login when the stored expiry key is set and then alerts, and
        /// result 1 only alerts. Other codes do nothing. The alert is queued on the main thread
        /// with a fixed English text instead of a resource string.
        /// </summary>
        protected async Task AutoRefreshMovesAsync()
        {
            _logger.LogInfo("AutoRefreshMove START....");
            BEResult result = new BEResult() { Result = 99, ResultMessage = "" };
            using (StartLoading(Resources.Strings.AppResources.refreshing_moves))
            {
                _appseeService.RecordScreenAction("REFRESH_MOVE_ACTION");
                var orderMove = new OrderMove();
                _webServiceCallingInfomationProvider.FillTaskDefinition(ref orderMove);
                result = await TaskManager.Current.ExecuteTaskAsync<BEResult>(orderMove);
            }
            _logger.LogInfo("AutoRefreshMove CheckPoint 1....");
            var showAlert = false;
            bool isSessionExpiredInBackground = _persistentStorageManager.ReadValue<bool>("SESSION_EXPIRATION_KEY");
            switch (result.Result)
            {
                case 0:
                    OnPropertyChanged("LastUpdated");
                    _logger.LogInfo("AutoRefreshMove Checkpoint 3....");
                    _plannedMovesAction.StoreAcceptReject(AcceptRejectOperation.REFRESH);
                    break;
                case 99:
                    _logger.LogInfo("AutoRefreshMove Checkpoint 2....");
                    if (isSessionExpiredInBackground)
                    {
                        Logger.Current.LogInfo("AutoLogin from RefreshMovesVM");
                        HandleSessionExpiry();
                    }
                    showAlert = true;
                    break;
                case 1:
                    _logger.LogInfo("AutoRefreshMove Checkpoint 4....");
                    showAlert = true;
                    break;
            }
            if (showAlert)
            {
                Device.BeginInvokeOnMainThread(async () =>
                {
                    await ShowOkAlert(Resources.Strings.AppResources.error,
                        "No Service/Not Sent is cleared. Please complete a Refresh Move action before proceeding with other events.");
                });
            }
            _logger.LogInfo("AutoRefreshMove END....");
        }

        /// <summary>
        /// Virtual and empty here, so Current_RefreshMove's continuation has no effect unless a
        /// derived class overrides this method.
        /// </summary>
        protected virtual void UpdateUI()
        {

        }

        /// <summary>
        /// Sends STOPBM for each listed ExternalMoveId and, whatever the response, marks the local
        /// move not ongoing and paused; failed responses are only logged. A null or empty list
        /// returns at once. If GetMoveById returns null for an id, SendTaskStopMove throws when it
        /// reads the move, which ends the loop.
        /// </summary>
        protected async Task PauseWorkOrders(List<string> lsMoves)
        {
            _logger.LogInfo("PauseWorkOrders START...");
            if (lsMoves == null || lsMoves.Count == 0)
                return;
            using (StartLoading("Resolving Errors"))
            {
                foreach (var extMoveId in lsMoves)
                {
                    var moveDetail = _readMove.GetMoveById(extMoveId);
                    var response = await SendTaskStopMove(moveDetail);
                    moveDetail.OnGoing = false;
                    moveDetail.IsPaused = true;
                    _readMove.UpdateMove(moveDetail);
                    if (!response.IsCorrect)
                    {
                        _logger.LogError($"Pause Move Failed -- {extMoveId} -- result : {response.Result}, {response.ResultMessage}");
                    }
                }
            }
            _logger.LogInfo("PauseWorkOrders END....");
        }

        /// <summary>
        /// STOPBM request without its own loading scope or screen-action record. PauseWorkOrders
        /// wraps all of these calls in a single loading scope.
        /// </summary>
        private async Task<BEResult> SendTaskStopMove(BEMoveDetail bEMove)
        {
            _logger.LogInfo("SendTaskStopMove....");
            ChangeMoveTask taskDef = new ChangeMoveTask();
            _webServiceCallingInfomationProvider.FillTaskDefinition(ref taskDef);
            taskDef.ActivityCode = "STOPBM";
            taskDef.MoveId = bEMove.MoveId;
            taskDef.ExternalMoveId = bEMove.ExternalMoveId;
            Logger.Current.LogInfo("CustomViewModelBase::SendTaskStopMove::" + bEMove.ExternalMoveId + ":STOPBM");
            BEResult result = await TaskManager.Current.TryExecuteOnline<BEResult>(taskDef);
            return result;
        }

        /// <summary>
        /// Red toast with white text that stays on screen for three seconds.
        /// </summary>
        public void ShowTractorMovementToast()
        {
            UserDialogs.Instance.Toast(
                new ToastConfig(Resources.Strings.AppResources.toast_tractor_move_detected)
                   .SetBackgroundColor(System.Drawing.Color.Red)
                   .SetMessageTextColor(System.Drawing.Color.White)
                   .SetDuration(TimeSpan.FromSeconds(3))
       );
        }

        /// <summary>
        /// Maps an exact MIME type string to an extension without a dot. Matching is
        /// case-sensitive, and an unlisted type or null gives an empty string. For example,
        /// "image/jpeg" gives "jpeg", while "IMAGE/JPEG" gives an empty string.
        /// </summary>
        public string GetFileextensionFromMimeType(string mimeType)
        {
            string fileextension = string.Empty;
            if (mimeType == "application/pdf")
            {
                fileextension = "pdf";
            }
            else if (mimeType == "application/vnd.ms-powerpoint")
            {
                fileextension = "ppt";
            }
            else if (mimeType == "application/msword")
            {
                fileextension = "docx";
            }
            else if (mimeType == "application/vnd.ms-excel")
            {
                fileextension = "xls";
            }
            else if (mimeType == "image/jpeg")
            {
                fileextension = "jpeg";
            }
            else if (mimeType == "text/plain")
            {
                fileextension = "txt";
            }
            else if (mimeType == "application/rtf")
            {
                fileextension = "rtf";
            }
            else if (mimeType == "application/x-wav")
            {
                fileextension = "zip";
            }

            return fileextension;
        }

        #region VARIABLES

        /// <summary>
        /// Backing fields for the bindable properties below. The int Enable fields act as 0/1 flags
        /// that the build methods set and the validations read.
        /// </summary>
        private string _chassis;
        private string _container;
        private int _enableContainer;
        private bool _enableContainerST;
        private int _enableChassis;
        private bool _enableChassisST;
        private bool _hideChassis;
        private bool _darkChassis;
        private int _enableContainerOk;
        private string _sealNumber;
        private bool _enableSealNumbers;
        private bool _isSealNumberVisible;

        /// <summary>
        /// Protected flags set by BuildChassisContainer and read by BuildChassisAfterSTUpdate. No
        /// code in this class sets them back to false.
        /// </summary>
        protected bool egy;
        protected bool existChassis;

        /// <summary>
        /// These backing stores are public fields, so code that writes to them directly bypasses
        /// the ListOfContainerST and ListOfChassisST setters and their SetProperty call.
        /// </summary>
        public IEnumerable<BEEquipmentSizeType> _listOfContainerST;
        private string _selectedContainerST;

        public IEnumerable<BEEquipmentSizeType> _listOfChassisST;
        private string _selectedChassisST;

        private bool _isBobTail;

        private int _enableContainerDamageOk;
        private int _enableChassisDamageOk;

        private int _isContainerDamageEnabled;
        private bool _isContainerDamageRequired;

        private int _isChassisDamageEnabled;
        private bool _isChassisDamageRequired;

        private string _titleDescription;

        public IEnumerable<Temperature> _lstPckrYesNo;
        private string _selPckrContainerDamage;
        private string _selPckrChassisDamage;

        private int _enableTemperatureOk;
        public IEnumerable<Temperature> _lstPckrTemperature;
        private string _selPckrTemperature;
        private bool _isTemperatureEnabled;
        private bool _isTemperatureUnitEnabled;
        private bool _isTemperatureRequired;
        private string _temperature;
        #endregion

        #region PROPERTIES

        /// <summary>
        /// Written by the build methods and by ContainerValidation, which can append a check digit
        /// to Container; ChassisValidation checks the length and format of Chassis.
        /// </summary>
        public string Chassis
        {
            get
            {
                return _chassis;
            }
            set
            {
                SetProperty(ref _chassis, value);
            }
        }

        public string Container
        {
            get
            {
                return _container;
            }
            set
            {
                SetProperty(ref _container, value);
            }
        }

        /// <summary>
        /// ContainerValidation skips every check and returns success while this is 0.
        /// </summary>
        public int EnableContainer
        {
            get
            {
                return _enableContainer;
            }
            set
            {
                SetProperty(ref _enableContainer, value);
            }
        }

        public bool EnableContainerST
        {
            get
            {
                return _enableContainerST;
            }
            set
            {
                SetProperty(ref _enableContainerST, value);
            }
        }

        /// <summary>
        /// ChassisValidation skips every check and returns success while this is 0.
        /// </summary>
        public int EnableChassis
        {
            get
            {
                return _enableChassis;
            }
            set
            {
                SetProperty(ref _enableChassis, value);
            }
        }

        public bool EnableChassisST
        {
            get
            {
                return _enableChassisST;
            }
            set
            {
                SetProperty(ref _enableChassisST, value);
            }
        }

        public bool HideChassis
        {
            get
            {
                return _hideChassis;
            }
            set
            {
                SetProperty(ref _hideChassis, value);
            }
        }

        /// <summary>
        /// Set to true when BuildChassisContainer or BuildChassisAfterSTUpdate darkens the chassis,
        /// and it also makes chassis damage not required.
        /// </summary>
        public bool DarkChassis
        {
            get
            {
                return _darkChassis;
            }

            set
            {
                SetProperty(ref _darkChassis, value);
            }
        }

        /// <summary>
        /// Set to 1 by each build step that opens an input. Among the build methods, only
        /// BuildChassisContainer resets it to 0.
        /// </summary>
        public int EnableContainerOk
        {
            get
            {
                return _enableContainerOk;
            }
            set
            {
                SetProperty(ref _enableContainerOk, value);
            }
        }

        public string SealNumbers
        {
            get
            {
                return _sealNumber;
            }
            set
            {
                SetProperty(ref _sealNumber, value);
            }
        }

        public bool EnableSealNumbers
        {
            get
            {
                return _enableSealNumbers;
            }
            set
            {
                SetProperty(ref _enableSealNumbers, value);
            }
        }

        public bool IsSealNumberVisible
        {
            get
            {
                return _isSealNumberVisible;
            }
            set
            {
                SetProperty(ref _isSealNumberVisible, value);
            }
        }

        public IEnumerable<BEEquipmentSizeType> ListOfContainerST
        {
            get { return _listOfContainerST; }
            protected set { SetProperty(ref _listOfContainerST, value); }
        }

        /// <summary>
        /// Holds a size/type code, with 99 for the placeholder. The lookups and validations turn it
        /// back into a size and a type through ContainerSTList.
        /// </summary>
        public string SelectedContainerST
        {
            get { return _selectedContainerST; }
            set { SetProperty(ref _selectedContainerST, value); }
        }

        public IEnumerable<BEEquipmentSizeType> ListOfChassisST
        {
            get { return _listOfChassisST; }
            protected set { SetProperty(ref _listOfChassisST, value); }
        }

        public string SelectedChassisST
        {
            get { return _selectedChassisST; }
            set { SetProperty(ref _selectedChassisST, value); }
        }

        public bool IsBobTail
        {
            get { return _isBobTail; }
            set
            {
                SetProperty(ref _isBobTail, value);
            }
        }

        #endregion
    }
}
