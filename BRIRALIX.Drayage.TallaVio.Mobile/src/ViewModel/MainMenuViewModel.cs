/*
 * Drives the driver's main menu screen. On appearing it subscribes to MessagingCenter channels and
 * to geofence and task-manager events, compares the stored push token with a newly registered one,
 * and redraws the screen through ShowItems. ShowItems reads the ongoing move, the route flag, the
 * driver name and per-status move counts into bindable properties. Each command wraps one
 * navigation action, and all but feedback pass AskForPermissions first. OnDisappearing removes
 * what OnAppearing added, so each visible instance holds one set of handlers. Logout stops the
 * background service, clears the stored password and replaces the navigation stack with the login
 * page.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using TELDEVIA.Xamarin.Forms.Persistence.Storage;
using Xamarin.Forms;
using System.Windows.Input;
using System.Linq;
using BRIRALIX.Drayage.TallaVio.Mobile.ViewModels;
using BRIRALIX.Drayage.TallaVio.Mobile.Navigation;
using TELDEVIA.Xamarin.Forms.Logging.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.ViewModel.Move;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Infrastructure;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Extensions;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Persistence.NoSQL.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Settings;
using BRIRALIX.Drayage.TallaVio.Mobile.Helpers;
using BRIRALIX.Drayage.TallaVio.Mobile.Common;
using BRIRALIX.Drayage.TallaVio.Mobile.Domain.Services.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.BackgroundTasks;
using BRIRALIX.Drayage.TallaVio.Mobile.Message;
using BRIRALIX.Drayage.TallaVio.Mobile.Resources.Strings;
using Xamarin.Essentials;
using PermissionsHelper = BRIRALIX.Drayage.TallaVio.Mobile.Helpers.PermissionsHelper;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.MainService;
using BRIRALIX.Drayage.TallaVio.Mobile.Services;
using BRIRALIX.Drayage.TallaVio.Mobile.Domain.Tasks.Notification;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.PubSubEvents;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Move;

namespace BRIRALIX.Drayage.TallaVio.Mobile.ViewModel
{
    /// <summary>
    /// Inherits from RefreshMovesViewModel. Members used here but not declared here, such as
    /// RefreshMoves, AutoRefreshMovesAsync, IsLoading, CreateCommand, ShowOkAlert,
    /// ResetTractorSpeed, _navigator, _logger and _appseeService, come from the base class chain.
    /// </summary>
    public class MainMenuViewModel : RefreshMovesViewModel
    {
        readonly IMainTaskManagerService _mainTaskManagerService;
        readonly IReadMove _readMove;
        /// <summary>
        /// This field is static, so every instance shares it. It holds the IsOnRoute value that
        /// ShowItems last drew, and the RouteHeader handler compares against it. For example, if
        /// the last draw was on route (true) and storage now says false, the screen is redrawn. If
        /// both are true, nothing happens.
        /// </summary>
        private static bool deviationTemp = false;

        /// <summary>
        /// Prefix for the log lines written by the navigation actions and by OnAppearing.
        /// </summary>
        private readonly string TAG_MAIN_MENU = "MainMenuViewModel";
        /// <summary>
        /// Four of the dependencies go to the base constructor. The rest are kept in fields for the
        /// menu's own actions.
        /// </summary>
        public MainMenuViewModel(INavigator navigator,
            IMainTaskManagerService mainTaskManagerService,
            IPersistentStorageManager persistentStorageManager,
            IUserRepository userRepository,
            Helpers.IWebServiceCallingInfomationProvider webServiceCallingInfomationProvider,
            IPlannedMovesAction plannedMovesAction,
            IReadMove readMove,
            ILogger logger,
            Infrastructure.Infrastructure.INetworkInfoManager networkInfoManager,
            LocalizationConfig localizationConfig,
            IConfigurationManager applicationInfo,
            IGpsRepository gpsRepository) : base(webServiceCallingInfomationProvider, plannedMovesAction, persistentStorageManager, userRepository)
        {
            _mainTaskManagerService = mainTaskManagerService;
            _navigator = navigator;
            _persistentStorageManager = persistentStorageManager;
            _readMove = readMove;
            _logger = logger;
            _networkInfoManager = networkInfoManager;
            _userRepository = userRepository;
            LocalizationConfig = localizationConfig;
            _gpsRepository = gpsRepository;
            // The version is read from the "App.Version" configuration key once, at construction.
            // A change made later is not seen by this instance.
            _version = applicationInfo.GetString("App.Version");
            _gpsRepository = gpsRepository;
        }

        /// <summary>
        /// Stopping and then starting restarts the main task manager service each time this page is
        /// pushed. The screen is kept on while the menu is in use; LogOut switches that off again.
        /// </summary>
        public override void OnPushed()
        {
            _mainTaskManagerService.StopMainTaskManagerService();
            ResetTractorSpeed();
            DeviceDisplay.KeepScreenOn = true;
            _mainTaskManagerService.StartMainTaskManagerService();
        }

        public override void OnAppearing()
        {
            _logger.LogInfo(this.TAG_MAIN_MENU + " + : + OnAppearing");
            GeofenceTallaVio.isValidScreen = true;

            // Each of these registers a MessagingCenter subscription on this instance.
            // OnDisappearing removes each one by the same message type and key, so appearing again
            // does not leave a duplicate handler.
            HandlerReceivedObsaliaMessage();
            HandlerReceivedGeofencingMessage();
            HandlerReceivedStartFailedUIUpdateMessage();
            UpdateMenuOptions();
            ShowItems();

            // These events are attached here and detached in OnDisappearing. The pairing keeps one
            // handler per visible screen.
            TaskManager.Current.RefreshMove += Current_RefreshMove;
            GeofenceTallaVio.ScreenRefresh += Current_ScreenRefresh;

            // Three cases when a new registration is flagged. If a stored token exists and
            // differs, the old one is kept as ExpiredFirebaseToken, the new one is stored, the old
            // one is unsubscribed and the new one subscribed. For example, stored "a" and new "b"
            // give Expired = "a" and Device = "b". If the tokens are equal, the device only counts
            // as subscribed. If nothing is stored, the new token is stored and subscribed.
            if (App.IsDeviceRegistered)
            {
                if (!string.IsNullOrEmpty(_persistentStorageManager.ReadValue<string>("DeviceFirebaseToken")))
                {
                    if (!_persistentStorageManager.ReadValue<string>("DeviceFirebaseToken").Equals(App.FirebaseRegisteredDeviceToken))
                    {
                        _persistentStorageManager.AddValue("ExpiredFirebaseToken", _persistentStorageManager.ReadValue<string>("DeviceFirebaseToken"));
                        _persistentStorageManager.AddValue("DeviceFirebaseToken", App.FirebaseRegisteredDeviceToken);
                        // These calls are started without awaiting, so OnAppearing carries on
                        // while they run. Each call reads its token from storage after the writes
                        // above.
                        UnSubscribeFirebaseTokenToMiddleTier(_persistentStorageManager.ReadValue<string>("ExpiredFirebaseToken"));
                        SubscribeFirebaseTokenToMiddleTier(_persistentStorageManager.ReadValue<string>("DeviceFirebaseToken"));
                    }
                    else
                    {
                        App.IsFirebaseSubscribed = true;
                    }
                }
                else
                {
                    _persistentStorageManager.AddValue("DeviceFirebaseToken", App.FirebaseRegisteredDeviceToken);
                    SubscribeFirebaseTokenToMiddleTier(_persistentStorageManager.ReadValue<string>("DeviceFirebaseToken"));
                }
                // Clearing the flag and the token means the next OnAppearing skips this branch
                // until a new registration sets them again.
                App.IsDeviceRegistered = false;
                App.FirebaseRegisteredDeviceToken = string.Empty;
            }
            else if (string.IsNullOrEmpty(_persistentStorageManager.ReadValue<string>("DeviceFirebaseToken")))
            {
                SubscribeFirebaseTokenToMiddleTier(_persistentStorageManager.ReadValue<string>("DeviceFirebaseToken"));
            }

            // A received notification triggers one refresh, which is started without awaiting. The
            // flag is then cleared, so later appearances do not refresh again.
            if (App.IsNotificationReceived)
            {
                GoToRefreshMoves();
                App.IsNotificationReceived = false;
            }

            // The base class's OnAppearing runs only after this screen's subscriptions and first
            // redraw are in place.
            base.OnAppearing();
        }

        /// <summary>
        /// UpdateUI marshals the redraw to the main thread. Callers such as the continuation in
        /// Current_RefreshMovePushNotification run on pool threads.
        /// </summary>
        protected override void UpdateUI()
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                _logger.LogInfo("MainMenu :: UpdateUI");
                ShowItems();
            });
        }

        /// <summary>
        /// Removes the event handlers and MessagingCenter subscriptions that OnAppearing added.
        /// Unsubscribing uses the same message type and key as the subscription.
        /// </summary>
        public override void OnDisappearing()
        {
            GeofenceTallaVio.ScreenRefresh -= Current_ScreenRefresh;
            TaskManager.Current.RefreshMove -= Current_RefreshMove;

            _persistentStorageManager.ReadValue<bool>("IsRefreshMoveActionFromNotification");

            MessagingCenter.Unsubscribe<RouteHeaderMessaging>(this, "RouteHeader");

            MessagingCenter.Unsubscribe<StoreAndFowardMessage>(this, "StoreAndFoward");
            MessagingCenter.Unsubscribe<GeofencingMessage>(this, "Geofencing");
            MessagingCenter.Unsubscribe<GeofencingMessage>(this, "StartFailedUpdateUI");
        }

        /// <summary>
        /// Handles geofence events raised directly through GeofenceTallaVio. Auto-finish opens
        /// move details with no ongoing move passed in. Auto-start-next and UpdateUI only redraw
        /// the counts.
        /// </summary>
        void Current_ScreenRefresh(GeofencingMessage message)
        {
            if (message.Status == GeofencingMessage.AutoFinishMove.Status)
            {
                Infrastructure.Infrastructure.Logger.Current.LogInfo("AutoFinishMove from MainMenuViewModel::Current_ScreenRefresh");
                Device.BeginInvokeOnMainThread(async () =>
                {
                    await _navigator.PushAsync<MoveDetailViewModel>();
                });
            }
            else if ((message.Status == GeofencingMessage.AutoStartNextMove.Status) || (message.Status == GeofencingMessage.UpdateUI.Status))
            {
                UpdateUI();
            }
        }

        /// <summary>
        /// Handles the "RouteHeader" channel. A redraw happens only when the stored IsOnRoute value
        /// differs from deviationTemp, and ShowItems then stores the new value in deviationTemp.
        /// Repeated messages with an unchanged route status therefore cause no work.
        /// </summary>
        void HandlerReceivedObsaliaMessage()
        {
            MessagingCenter.Subscribe<RouteHeaderMessaging>(this, "RouteHeader", (o) =>
            {
                var deviation = _persistentStorageManager.ReadValue<bool>("IsOnRoute");

                if (deviationTemp != deviation)
                {
                    ShowItems();
                }
            });
        }

        /// <summary>
        /// Handles the "StartFailedUpdateUI" channel. The message status is checked again, and only
        /// a matching status redraws the counts on the main thread.
        /// </summary>
        void HandlerReceivedStartFailedUIUpdateMessage()
        {
            MessagingCenter.Subscribe<GeofencingMessage>(this, "StartFailedUpdateUI", (o) =>
            {
                if (o.Status == GeofencingMessage.StartFailedUpdateUI.Status)
                {
                    Infrastructure.Infrastructure.Logger.Current.LogInfo("###### UIUpdate after start failed from MainMenuViewModel::HandlerReceivedStartFailedUIUpdateMessage()");
                    Device.BeginInvokeOnMainThread(() => 
                    {
                        ShowItems();
                    });
                }
            });
        }

        /// <summary>
        /// Handles the "Geofencing" channel, treating statuses the same way as
        /// Current_ScreenRefresh except that the UpdateUI status is ignored here. On auto-finish,
        /// move details open without any ongoing move set. On auto-start-next, the counts are
        /// redrawn on the main thread.
        /// </summary>
        void HandlerReceivedGeofencingMessage()
        {
            MessagingCenter.Subscribe<GeofencingMessage>(this, "Geofencing", (o) =>
            {
                if (o.Status == GeofencingMessage.AutoFinishMove.Status)
                {
                    Infrastructure.Infrastructure.Logger.Current.LogInfo("###### FinishMoveProcess from MainMenuViewModel::HandlerReceivedGeofencingMessage()");
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        await _navigator.PushAsync<MoveDetailViewModel>();
                    });
                }
                else if (o.Status == GeofencingMessage.AutoStartNextMove.Status)
                {
                    Infrastructure.Infrastructure.Logger.Current.LogInfo("###### UIUpdate from MainMenuViewModel::HandlerReceivedGeofencingMessage()");
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        ShowItems();
                    });
                }
            });
        }

        /// <summary>
        /// Mirrors IsOnRoute, but ShowItems sets it only while an ongoing move exists. With no
        /// ongoing move, this property and RouteLabelText keep whatever values they last had.
        /// </summary>
        public bool RouteBackgroundColor
        {
            get { return _routeBackgroundColor; }
            set
            {
                SetProperty(ref _routeBackgroundColor, value);
            }
        }

        private bool _routeBackgroundColor;

        public string RouteLabelText
        {
            get { return _routeLabelText; }
            set
            {
                SetProperty(ref _routeLabelText, value);
            }
        }

        private string _routeLabelText;

        public bool IsOnRoute
        {
            get { return _isOnRoute; }
            set
            {
                SetProperty(ref _isOnRoute, value);
            }
        }

        private bool _isOnRoute;

        /// <summary>
        /// True only when the ongoing move is an Obsalia move, a route move is selected and its
        /// current state is Started. It is false whenever there is no ongoing move.
        /// </summary>
        public bool IsMichLabelVisible
        {
            get { return _isMichLabelVisible; }
            set
            {
                SetProperty(ref _isMichLabelVisible, value);
            }
        }

        private bool _isMichLabelVisible;

        /// <summary>
        /// Holds the number of pending tasks in TaskManager as of the last ShowItems call.
        /// GoToStoreAndForward reads this cached value rather than recounting.
        /// </summary>
        public int TotalStoreForward
        {
            get { return _totalStoreForward; }
            set
            {
                SetProperty(ref _totalStoreForward, value);
            }
        }

        private int _totalStoreForward;

        /// <summary>
        /// Holds the count of status "E" moves. It drives IsErrorMovesVisible, and GoToErrorMoves
        /// uses it to decide whether to navigate.
        /// </summary>
        public int TotalErrorMoves
        {
            get { return _totalErrorMoves; }
            set
            {
                SetProperty(ref _totalErrorMoves, value);
            }
        }

        private int _totalErrorMoves;

        public int TotalHistoryMoves
        {
            get { return _totalHistoryMoves; }
            set
            {
                SetProperty(ref _totalHistoryMoves, value);
            }
        }

        private int _totalHistoryMoves;

        public int TotalAssignedMoves
        {
            get { return _totalAssignedMoves; }
            set
            {
                SetProperty(ref _totalAssignedMoves, value);
            }
        }

        private int _totalAssignedMoves;

        public int TotalPlannedMoves
        {
            get { return _totalPlannedMoves; }
            set
            {
                SetProperty(ref _totalPlannedMoves, value);
            }
        }

        private int _totalPlannedMoves;

        public string ExternalMoveID
        {
            get { return _externalMoveID; }
            set
            {
                SetProperty(ref _externalMoveID, value);
            }
        }

        string _externalMoveID;

        /// <summary>
        /// Set both by ShowItems and by GoToMoveDetails. It is null when there is no ongoing move,
        /// and ShowItems also sets it to null when the move's last status is Dry.
        /// </summary>
        public BEMoveDetail OngoingMove
        {
            get { return _ongoingMove; }
            set
            {
                SetProperty(ref _ongoingMove, value);
            }
        }

        private BEMoveDetail _ongoingMove;

        public bool IsManualAccept
        {
            get { return _isManualAccept; }
            set
            {
                SetProperty(ref _isManualAccept, value);
            }
        }

        bool _isManualAccept;

        public bool IsErrorMovesVisible
        {
            get { return _isErrorMovesVisible; }
            set
            {
                SetProperty(ref _isErrorMovesVisible, value);
            }
        }

        bool _isErrorMovesVisible;

        public IList<BEMainMenu> MainMenuList
        {
            get { return _mainMenuList; }
            set
            {
                SetProperty(ref _mainMenuList, value);
            }
        }

        public IList<BEMainMenu> _mainMenuList;

        public IList<ToolItems> LstTools
        {
            get { return _lstTools; }
            set
            {
                SetProperty(ref _lstTools, value);
            }
        }

        IList<ToolItems> _lstTools;

        public string WelcomeMessage
        {
            get { return _welcomeMessage; }
            set
            {
                SetProperty(ref _welcomeMessage, value);
            }
        }

        string _welcomeMessage;

        public bool IsOnDisAppearing
        {
            get
            {
                return _isOnDisAppearing;
            }
            set
            {
                SetProperty(ref _isOnDisAppearing, value);
            }
        }

        bool _isOnDisAppearing;

        #region Actions

        /// <summary>
        /// Location is checked before Storage. The method stops at the first missing permission,
        /// shows an alert and returns false. It returns true only when both are granted.
        /// </summary>
        async Task<bool> AskForPermissions()
        {
            if (!await PermissionsHelper.CheckPermissionStatus(Plugin.Permissions.Abstractions.Permission.Location))
            {
                _logger.LogError("Location Permission not present.");
                await ShowOkAlert(AppResources.titleInfo, "Please enable Location Permission for Intermodal Fleet");
                return false;
            }
            if (!await PermissionsHelper.CheckPermissionStatus(Plugin.Permissions.Abstractions.Permission.Storage))
            {
                _logger.LogError("Storage Permission not present.");
                await ShowOkAlert(AppResources.titleInfo, "Please enable External Storage Permission for Intermodal Fleet");
                return false;
            }

            return true;
        }

        /// <summary>
        /// The ongoing move is read before the permission check. The Dry check from ShowItems is
        /// not applied here, so any move returned by GetOnGoingMove opens. With no ongoing move,
        /// nothing happens and no alert is shown.
        /// </summary>
        async Task GoToMoveDetails()
        {
            OngoingMove = _readMove.GetOnGoingMove();

            if (!await AskForPermissions())
            {
                return;
            }

            _logger.LogInfo(this.TAG_MAIN_MENU + " + : + GoToMoveDetails");            
            if (OngoingMove != null)
            {
                await _navigator.PushAsync<MoveDetailViewModel>(vm =>
                {
                    vm.DetailGeneral = OngoingMove;
                });

                _appseeService.RecordScreenAction(OngoingMove.MoveId.ToString() + ": GOTO_MOVEDETAILS_ACTION");
            }
        }

        /// <summary>
        /// The planned count is read fresh from the move store with status "P" rather than taken
        /// from TotalPlannedMoves. A count of zero shows an alert instead of navigating.
        /// </summary>
        async Task GoToPlanneddMoves()
        {
            if (!await AskForPermissions())
            {
                return;
            }

            _logger.LogInfo(this.TAG_MAIN_MENU + " + : + GoToPlanneddMoves");
            var totalMoves = _readMove.GetMoveListQuantity("P");
            if (totalMoves > 0)
            {
                await _navigator.PushAsync<PlannedMoveViewModel>();
                _appseeService.RecordScreenAction("GOTO_PLANNEDMOVES_ACTION");
            }
            else
            {
                await Application.Current.MainPage.DisplayAlert(AppResources.titleInfo,
                           AppResources.MainMenuNoPlannedMoves, "OK");
            }
        }

        /// <summary>
        /// Same flow as planned moves, but with status "A" and the assigned-moves screen.
        /// </summary>
        async Task GoToAssignedMoves()
        {
            if (!await AskForPermissions())
            {
                return;
            }

            _logger.LogInfo(this.TAG_MAIN_MENU + " + : + GoToAssignedMoves");
            var totalMoves = _readMove.GetMoveListQuantity("A");
            if (totalMoves > 0)
            {
                await _navigator.PushAsync<AssignedMovesViewModel>();
                _appseeService.RecordScreenAction("GOTO_ASSIGNEDMOVES_ACTION");
            }
            else
            {
                await Application.Current.MainPage.DisplayAlert(AppResources.titleInfo,
                          AppResources.MainMenuNoAssigneddMoves, "OK");
            }
        }

        /// <summary>
        /// History opens whatever the count is. No empty-list alert is shown for this screen.
        /// </summary>
        async Task GoToHistoryMoves()
        {
            if (!await AskForPermissions())
            {
                return;
            }

            _logger.LogInfo(this.TAG_MAIN_MENU + " + : + GoToHistoryMoves");
            _readMove.GetMoveListQuantity("C");

            await _navigator.PushAsync<HistoryMovesViewModel>();
            _appseeService.RecordScreenAction("GOTO_HISTORYMOVES_ACTION");
        }

        /// <summary>
        /// Uses TotalStoreForward from the last redraw, so tasks queued since then are not counted
        /// until ShowItems runs again. A value of zero shows the empty-queue alert.
        /// </summary>
        async Task GoToStoreAndForward()
        {
            if (!await AskForPermissions())
            {
                return;
            }

            _logger.LogInfo(this.TAG_MAIN_MENU + " + : + GoToStoreAndForward");
            if (TotalStoreForward != 0)
            {
                await _navigator.PushAsync<StoreForwardViewModel>();
                _appseeService.RecordScreenAction("GOTO_STOREANDFORWARD_ACTION");
            }
            else
            {
                await Application.Current.MainPage.DisplayAlert(AppResources.titleInfo,
                          AppResources.act_main_menu_store_forward_empty, "OK");
            }
        }

        /// <summary>
        /// Uses the cached TotalErrorMoves. When it is zero the method returns silently, with no
        /// alert and no screen action recorded.
        /// </summary>
        async Task GoToErrorMoves()
        {
            if (!await AskForPermissions())
            {
                return;
            }

            _logger.LogInfo(this.TAG_MAIN_MENU + " + : + GoToErrorMoves");
            if (TotalErrorMoves != 0)
            {
                await _navigator.PushAsync<ErrorMovesViewModel>();
            }
        }

        /// <summary>
        /// Both permissions must be granted and GPS must be enabled before anything is refreshed.
        /// The redraw runs only after RefreshMoves completes, so the counts reflect the refreshed
        /// store.
        /// </summary>
        async Task GoToRefreshMoves()
        {
            if (!await AskForPermissions())
            {
                return;
            }

            if (!_networkInfoManager.IsGpsEnabled())
            {
                await ShowOkAlert(string.Empty, AppResources.lblGpsException);
                return;
            }

            _logger.LogInfo(this.TAG_MAIN_MENU + " + : + GoToRefreshMoves");
            _appseeService.RecordScreenAction(TAG_MAIN_MENU + ": REFRESH_MOVE_ACTION");
            await RefreshMoves();


            ShowItems();
        }

        /// <summary>
        /// Calls the platform IFeedback service through DependencyService. No permission check is
        /// made first, and the method has no await, so it runs to completion synchronously.
        /// </summary>
        async Task GoToSendFeedBack()
        {
            DependencyService.Get<IFeedback>().ShowFeedback();
        }

        async Task GoToSettings()
        {
            if (!await AskForPermissions())
            {
                return;
            }

            await _navigator.PushAsync<ConfigurationViewModel>();
        }

        /// <summary>
        /// Builds a subscribe task, fills its common definition from the web service provider, and
        /// sets the token, runtime platform and activity code. It then runs the task through
        /// TaskManager's store path. Success is only logged, and a failed result is not retried
        /// here. The SUBSCRIBE_TOKEN subscription on this instance is removed whatever the result.
        /// </summary>
        private async Task SubscribeFirebaseTokenToMiddleTier(string firebaseToken)
        {
            var task = new SubscribePushNotificationTask();

            _webServiceCallingInfomationProvider.FillTaskDefinition(task);
            task.Token = firebaseToken;
            task.MobileOs = Device.RuntimePlatform;
            task.ActivityCode = "SubscribePushNotification";
            Infrastructure.Infrastructure.Logger.Current.LogInfo("Subscribing device firebase token to firebase server");
            var result = await TaskManager.Current.ExecuteStoreTaskAsync(task);

            if (result.Result == BEResult.ResultType.Success)
            {
                Infrastructure.Infrastructure.Logger.Current.LogInfo("###### Add registered token to middle tier");
            }

            MessagingCenter.Unsubscribe<NotificationMessage>(this, MessengerKeyString.SUBSCRIBE_TOKEN);
        }

        /// <summary>
        /// Mirrors the subscribe flow, except that the token goes into DeviceToken and no platform
        /// is sent. The UN_SUBSCRIBE_TOKEN subscription on this instance is removed whatever the
        /// result.
        /// </summary>
        private async Task UnSubscribeFirebaseTokenToMiddleTier(string firebaseToken)
        {
            var task = new UnSubscribePushNotificationTask();

            _webServiceCallingInfomationProvider.FillTaskDefinition(task);
            task.DeviceToken = firebaseToken;
            task.ActivityCode = "UnSubscribePushNotification";
            Infrastructure.Infrastructure.Logger.Current.LogInfo("Unsubscribing device firebase token to firebase server");
            var result = await TaskManager.Current.ExecuteStoreTaskAsync(task);

            if (result.Result == BEResult.ResultType.Success)
            {
                Infrastructure.Infrastructure.Logger.Current.LogInfo("Unsubscribe the firebase token::SendPDFDocumentTask");
            }

            MessagingCenter.Unsubscribe<NotificationMessage>(this, MessengerKeyString.UN_SUBSCRIBE_TOKEN);
        }

        /// <summary>
        /// Runs AutoRefreshMovesAsync on the thread pool. ContinueWith is used without options, so
        /// the continuation runs even when the refresh faults. It then redraws through UpdateUI,
        /// which marshals to the main thread, and clears IsLoading.
        /// </summary>
        protected async Task Current_RefreshMovePushNotification()
        {
            await Task.Run(async () =>
            {
                await AutoRefreshMovesAsync();
            })
            .ContinueWith(t =>
            {
                UpdateUI();
                IsLoading = false;
            });
        }

        /// <summary>
        /// The order matters here. Background work stops before the user record changes. The login
        /// page is pushed before the stack is cleared, so a page is always present. The stored
        /// token is unsubscribed using the value still held in storage, and the session's
        /// expiration is removed after that call, which would otherwise store a refreshed one.
        /// </summary>
        async Task LogOut()
        {
            // Choosing Cancel leaves everything unchanged.
            if (await Application.Current.MainPage.DisplayAlert(
               AppResources.MainMenuDialogLogOutItem,
               AppResources.areYouSure,
               AppResources.lblOK,
               AppResources.lblCancel))
            {
                ResetTractorSpeed();
                _mainTaskManagerService.StopMainTaskManagerService();

                // Sends a PersistLogMessage with false on the "PersistLogMessage" key before the
                // user record is altered.
                MessagingCenter.Send(new PersistLogMessage(false), "PersistLogMessage");

                // Only the record stored under "UserName" is touched. Its password is blanked and
                // RememberUser is set, then the record is written back with Add. If no record
                // exists, this step is skipped.
                var temp = _userRepository.FindByKey("UserName");
                if (temp != null)
                {
                    temp.Password = string.Empty;
                    temp.RememberUser = true;
                    _userRepository.Add(temp);
                }
                DeviceDisplay.KeepScreenOn = false;
                await _navigator.PushAsync<LoginViewModel>();
                _navigator.ClearNavigationStack();
                _appseeService.RecordScreenAction("LOGIN_OUT");
                await UnSubscribeFirebaseTokenToMiddleTier(_persistentStorageManager.ReadValue<string>("DeviceFirebaseToken"));

                //Remove Security Expiration info
                _persistentStorageManager.RemoveValue("Security.Expiration");
            }
        }
        #endregion

        #region Helpers

        /// <summary>
        /// Reads the pending task count straight from the TaskManager singleton.
        /// </summary>
        public int GetPendentTask()
        {
            return TaskManager.Current.PendentTasksCount;
        }

        /// <summary>
        /// Redraws all menu state from storage and the move store. Each call also writes the
        /// OnGoingExists flag and updates deviationTemp, so it has side effects beyond the bound
        /// properties.
        /// </summary>
        void ShowItems()
        {
            OngoingMove = _readMove.GetOnGoingMove();
            if (OngoingMove != null)
            {
                //If last status is dry, then set the move to null so that we can get info fresh from server
                //This will clear the catch of finished moves.
                if (OngoingMove.StatusEventOA == (int)Common.Event.MoveStatus.Dry)
                    OngoingMove = null;
            }

            var driverName = _persistentStorageManager.ReadSensitiveValue<string>(Entity.Constant.ViewConstants.DRIVER_NAME);
            // With no stored driver name, the message is the greeting followed by ", " and no
            // exclamation mark. Otherwise the title-cased name and "!" follow the comma.
            WelcomeMessage = string.Format(AppResources.titleHello + ", " + (string.IsNullOrEmpty(driverName) ? string.Empty : driverName.ToTitleCase() + "!"));
            IsManualAccept = _persistentStorageManager.ReadValue<bool>("ManualAcceptReject");

            IsOnRoute = _persistentStorageManager.ReadValue<bool>("IsOnRoute");
            // Recording the drawn value here is what lets the RouteHeader handler skip redraws
            // when the route status has not changed.
            deviationTemp = IsOnRoute;
            if (OngoingMove != null)
            {
                // Storage gets a fresh OnGoingExists value on every redraw, true here and false in
                // the else branch.
                _persistentStorageManager.AddValue("OnGoingExists", true);
                ExternalMoveID = OngoingMove.ExternalMoveId;
                IsMichLabelVisible = OngoingMove.IsObsalia && OngoingMove.IsRouteMoveSelected && OngoingMove.CurrentState() == Common.MoveState.Started;
                RouteBackgroundColor = IsOnRoute;
                RouteLabelText = IsOnRoute ? AppResources.act_main_menu_road_on_route : AppResources.act_main_menu_road_off_route;
            }
            else
            {
                _persistentStorageManager.AddValue("OnGoingExists", false);

                // On iOS the move ID field shows the literal "Order#" when there is no ongoing
                // move. Other platforms show an empty string.
                if (Device.RuntimePlatform.Equals("iOS"))
                {
                    ExternalMoveID = "Order#";
                }
                else
                {
                    ExternalMoveID = string.Empty;
                }
                IsMichLabelVisible = false;
            }

            // Status codes map to counts: "C" gives history, "A" assigned, "P" planned and "E"
            // error. Error moves are shown only when their count is above zero.
            TotalStoreForward = GetPendentTask();
            TotalHistoryMoves = _readMove.GetMoveListQuantity("C");
            TotalAssignedMoves = _readMove.GetMoveListQuantity("A");
            TotalPlannedMoves = _readMove.GetMoveListQuantity("P");
            TotalErrorMoves = _readMove.GetMoveListQuantity("E");
            IsErrorMovesVisible = TotalErrorMoves > 0;

            // Raises a change notification for "LastUpdated", a property name not declared in this
            // class, so bindings to it re-read after every redraw.
            OnPropertyChanged("LastUpdated");
        }

        /// <summary>
        /// Builds the tool list and then broadcasts it on the "MMenu" key, with a new TickedMessage
        /// as the sender and the list as the argument.
        /// </summary>
        async void UpdateMenuOptions()
        {
            LstTools = await LstToolItems();
            MessagingCenter.Send(new TickedMessage(), "MMenu", LstTools);
        }

        /// <summary>
        /// Returns two items keyed "Settings" and "LogOut" as an already completed task, so
        /// awaiting it does not yield.
        /// </summary>
        public Task<List<ToolItems>> LstToolItems()
        {
            List<ToolItems> items = new List<ToolItems>();

            items.Add(new ToolItems("Settings", AppResources.btnSettings));
            items.Add(new ToolItems("LogOut", AppResources.btnLogOut));

            return Task.FromResult(items);
        }
        #endregion

        #region Commands

        /// <summary>
        /// Each command getter calls CreateCommand every time it is read, wrapping one of the
        /// navigation actions above.
        /// </summary>
        public ICommand ToMoveDetailCommand
        {
            get
            {
                return CreateCommand(
                    () => GoToMoveDetails());
            }
        }

        public ICommand GoToPlannedMovesCommand
        {
            get
            {
                return CreateCommand(
                    () => GoToPlanneddMoves());
            }
        }

        public ICommand GoToAssignedMovesCommand
        {
            get
            {
                return CreateCommand(
                    () => GoToAssignedMoves());
            }
        }

        public ICommand GoToCompletedMovesCommand
        {
            get
            {
                return CreateCommand(
                    () => GoToHistoryMoves());
            }
        }

        public ICommand GoToStoreAndForwardCommand
        {
            get
            {
                return CreateCommand(
                    () => GoToStoreAndForward());
            }
        }

        public ICommand GoToErrorMovesCommand
        {
            get
            {
                return CreateCommand(
                    () => GoToErrorMoves());
            }
        }

        public ICommand RefreshCommand
        {
            get
            {
                return CreateCommand(
                    () => GoToRefreshMoves());
            }
        }

        public ICommand SendFeedbackCommand
        {
            get
            {
                return CreateCommand(
                    () => GoToSendFeedBack());
            }
        }

        public ICommand GoToSettingsCommand
        {
            get
            {
                return CreateCommand(
                    () => GoToSettings());
            }
        }

        public ICommand LogOutCommand
        {
            get
            {
                return CreateCommand(
                    () => LogOut());
            }
        }
        #endregion
    }
}
