/*
 * Drives the login screen by collecting a username and password, checking them locally, checking
 * GPS, and then logging in through a login task. LoginCommand validates the input, then either
 * shows the terms page or calls TermAccepted directly. TermAccepted checks permissions and then
 * runs LoginProcess. On a login result, LoginProcess persists the user and the server flags,
 * requests order moves, handles the result code, and pushes the main menu. OnPushed restores the
 * stored user and subscribes to culture-change messages, and OnPopped unsubscribes them. The
 * localized label properties read AppResources on every get, so raising their change events
 * refreshes the bound text after a language switch.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using System.Windows.Input;
using TELDEVIA.Xamarin.Forms.Logging.Abstract;
using TELDEVIA.Xamarin.Forms.Persistence.Storage;
using Xamarin.Forms;
using BRIRALIX.Drayage.TallaVio.Mobile.Common.Helpers;
using BRIRALIX.Drayage.TallaVio.Mobile.Common.Util;
using BRIRALIX.Drayage.TallaVio.Mobile.CustomControls;
using BRIRALIX.Drayage.TallaVio.Mobile.Domain.Services.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Domain.Tasks.Login;
using BRIRALIX.Drayage.TallaVio.Mobile.Domain.Tasks.MoveDetail;
using BRIRALIX.Drayage.TallaVio.Mobile.Domain.Tasks.Notification;
using BRIRALIX.Drayage.TallaVio.Mobile.Domain.Tasks.OrderMoves;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.Constant;
using BRIRALIX.Drayage.TallaVio.Mobile.Extensions;
using BRIRALIX.Drayage.TallaVio.Mobile.Helpers;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.BackgroundTasks;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Infrastructure;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Localization;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.MainService;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Move;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Persistence.NoSQL.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.PubSubEvents;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Settings;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.ViewModels;
using BRIRALIX.Drayage.TallaVio.Mobile.Message;
using BRIRALIX.Drayage.TallaVio.Mobile.Model;
using BRIRALIX.Drayage.TallaVio.Mobile.Navigation;
using BRIRALIX.Drayage.TallaVio.Mobile.Resources.Strings;
using BRIRALIX.Drayage.TallaVio.Mobile.ViewModel.Dialog;

namespace BRIRALIX.Drayage.TallaVio.Mobile.ViewModel
{
    public class LoginViewModel : CustomViewModelBase
    {
        /// <summary>
        /// Prefix written into the OnAppearing log entry.
        /// </summary>
        private readonly string TAG_LOGIN = "LoginViewModel";

        /// <summary>
        /// These icon names also serve as the remember-me state: StoreUser and RestoreUser treat
        /// RememberMeImageSource equal to CHECK_ICON as "remember on".
        /// </summary>
        private const string CHECK_ICON = "check_icon";
        private const string UNCHECK_ICON = "uncheck_icon";

        private const string COLOR_OUTLINE_RED = "#b10000";
        private const string COLOR_OUTLINE_WHITE = "#537599";

        private readonly IBus _bus;
        private readonly IMainTaskManagerService _mainTaskManagerService;
        private readonly IPlannedMovesAction _plannedMovesAction;
        private readonly IReadMove _readMove;
        private readonly string _release;

        private TabSelected _selectedTab;
        /// <summary>
        /// Decrypted driver id of the stored user, set by RestoreUser whether or not remember-me is
        /// on. LoginCommand skips the terms page when the typed username matches it, ignoring case.
        /// </summary>
        private string usernameWhoAcceptedTerms;

        /// <summary>
        /// These are plain auto-properties that raise no change event, so ShowCommand and
        /// RememberMeCommand raise it themselves after writing them.
        /// </summary>
        public bool MaskPassword { get; set; } = true;
        public string OutlineUsernamePassword { get; set; } = COLOR_OUTLINE_WHITE;
        public string RememberMeImageSource { get; set; } = UNCHECK_ICON;
        public string RememberMeText => AppResources.act_login_txt_remember_me;

        private string _releaseVersion;

        public LoginViewModel(INavigator navigator, INetworkInfoManager networkInfoManager, IConfigurationManager applicationInfo,
            IPersistentStorageManager persistentStorageManager,
            LocalizationConfig localizationConfig, IBus bus, ILogger logger,
            IMainTaskManagerService mainTaskManagerService,
            IUserRepository userRepository, IWebServiceCallingInfomationProvider webServiceCallingInfomationProvider,
            IPlannedMovesAction plannedMovesAction, IReadMove readMove)
        {
            _navigator = navigator;
            _networkInfoManager = networkInfoManager;
            _persistentStorageManager = persistentStorageManager;
            LocalizationConfig = localizationConfig;
            _logger = logger;
            _userRepository = userRepository;
            _webServiceCallingInfomationProvider = webServiceCallingInfomationProvider;
            // The version is shown in ReleaseVersion and also passed to GetVersion when the login
            // request is built.
            _version = applicationInfo.GetString("App.Version");
            _bus = bus;
            _plannedMovesAction = plannedMovesAction;
            _release = applicationInfo.GetString("App.Release");
            // For example, release "R" and version "1.2" give "R -  BRIRALIX INTERMODAL FLEET 1.2",
            // with two spaces after the dash.
            ReleaseVersion = _release +" -  " + "BRIRALIX INTERMODAL FLEET " + _version;
            _mainTaskManagerService = mainTaskManagerService;
            _readMove = readMove;
        }

        public string ReleaseVersion
        {
            get => _releaseVersion;
            set => SetProperty(ref _releaseVersion, value);
        }

        /// <summary>
        /// Each validation step shows its own alert before returning false, so the command only has
        /// to stop. The GPS check runs only after the fields have passed.
        /// </summary>
        public ICommand LoginCommand => CreateCommand(async () =>
        {
            if (!await ValidateLoginInformation())
            {
                return;
            }

            if (!await ValidateGpsInformation())
            {
                return;
            }
            // The terms page is shown when no stored user was restored or a different user is
            // typing. Only its accept callback continues to TermAccepted; denying leaves the login
            // screen unchanged.
            if (string.IsNullOrEmpty(usernameWhoAcceptedTerms) ||
                string.Compare(usernameWhoAcceptedTerms, Username, StringComparison.CurrentCultureIgnoreCase) != 0)
            {
                await _navigator.PushAsync<AcceptTermsViewModel>(vm =>
                {
                    vm.AcceptTermsAction = TermAccepted;
                    vm.DeniedTermsAction = () => { }; // do nothing
                });
            }
            else
            {
                TermAccepted();
            }
        });

        private string _username;

        public string Username
        {
            get => _username;
            // The value is trimmed before storing, so "  abcd " becomes "abcd", and the length
            // checks in ValidateLoginInformation count the trimmed characters.
            set => SetProperty(ref _username, value.Trim());
        }

        private string _password;

        public string Passwordtxt
        {
            get => _password;
            set => SetProperty(ref _password, value);
        }

        /// <summary>
        /// The getter reads LocalizationConfig rather than _selectedTab. Language 0 maps to LeftTab
        /// and any other value maps to RightTab; the setter writes LeftTab as 0 and everything else
        /// as 1.
        /// </summary>
        public TabSelected SelectedLanguageTab
        {
            get => LocalizationConfig.SelectedLanguage == 0 ? TabSelected.LeftTab : TabSelected.RightTab;
            set
            {
                var selectedLanguage = value == TabSelected.LeftTab ? 0 : 1;
                LocalizationConfig.SelectedLanguage = selectedLanguage;
                SetProperty(ref _selectedTab, value);
                // Notify the language tab labels changes.
                OnPropertyChanged("RememberMeText");
            }
        }

        /// <summary>
        /// Flips masking, then raises Passwordtxt and PasswordPlaceHolder along with MaskPassword
        /// so the entry re-reads its text and hint.
        /// </summary>
        public ICommand ShowCommand => CreateCommand(() =>
        {
            MaskPassword = !MaskPassword;
            RaisePasswordLabelUpdate();
            OnPropertyChanged("MaskPassword");
        });

        /// <summary>
        /// Toggles between the two icons; which icon is current is the remember-me choice later
        /// read by StoreUser.
        /// </summary>
        public ICommand RememberMeCommand => CreateCommand(() =>
        {
            if (Equals(RememberMeImageSource, CHECK_ICON))
            {
                RememberMeImageSource = UNCHECK_ICON;
            }
            else
            {
                RememberMeImageSource = CHECK_ICON;
            }
            OnPropertyChanged("RememberMeImageSource");
        });

        public ICommand ForgotPasswordCommand => CreateCommand(() =>
        {
        });

        public void RaisePasswordLabelUpdate()
        {
            OnPropertyChanged("Passwordtxt");
            OnPropertyChanged("PasswordPlaceHolder");
        }

        public string TitleLogin => AppResources.titleWelcome;

        public string UserLabel => AppResources.act_login_hint_username;
        public string PasswordLabel => AppResources.act_login_hint_password;
        public string UserNamePlaceHolder => AppResources.hintDriverId;
        public string PasswordPlaceHolder => AppResources.lblPassword;
        public string LblBtnLogin => AppResources.act_login_btn_login;

        /// <summary>
        /// Assigning the tab derived from the config writes the same language back, but it still
        /// raises RememberMeText. RestoreUser then fills the fields before the culture subscription
        /// is made, and the main task manager service is stopped.
        /// </summary>
        public override void OnPushed()
        {
            var selectedLanguage = LocalizationConfig.SelectedLanguage == 0 ? TabSelected.LeftTab : TabSelected.RightTab;
            SelectedLanguageTab = selectedLanguage;
            RestoreUser();
            _bus.Subscribe<CultureChangedMessage>(this, BusTopics.CultureChangedMessage, OnCultureChange);
            _mainTaskManagerService.StopMainTaskManagerService();
        }

        public override void OnAppearing()
        {
            // Clears the LoginHelper session-expired flag every time the page appears, before the
            // base handling runs.
            LoginHelper.isSessionExpiredInBackground = false;
            base.OnAppearing();
            _logger.LogInfo(TAG_LOGIN + " + : + OnAppearing");
        }

        /// <summary>
        /// Pairs with the subscription made in OnPushed, so culture messages stop reaching this
        /// instance once it is popped.
        /// </summary>
        public override void OnPopped()
        {
            _bus.Unsubscribe<CultureChangedMessage>(this, BusTopics.CultureChangedMessage);
        }

        private async Task<bool> ValidateGpsInformation()
        {
            // GPS is only required when the device reports geolocation as available; devices
            // without it pass the check.
            if (Plugin.Geolocator.CrossGeolocator.Current.IsGeolocationAvailable)
            {
                if (!_networkInfoManager.IsGpsEnabled())
                {
                    await Application.Current.MainPage.DisplayAlert(AppResources.GPS_error_title, AppResources.GpsError, AppResources.dialog_confirm_btn_ok);
                    return false;
                }
            }
            return true;
        }

        private void OnCultureChange(CultureChangedMessage cultureChangedMessage)
        {
            RaiseLabelUpdate();
        }

        private async Task<bool> ValidateLoginInformation()
        {
            // The empty check comes first, so the Length reads below never see null. For example,
            // username "abc" fails the 4-character minimum, and password "abcd" fails the
            // 5-character minimum before the security check runs.
            if (string.IsNullOrEmpty(Username) || string.IsNullOrEmpty(Passwordtxt))
            {
                string message = string.Format(AppResources.mandatory_fields,
                    $"{AppResources.act_login_hint_username}, {AppResources.act_login_hint_password}");
                await Application.Current.MainPage.DisplayAlert(AppResources.error, message, AppResources.dialog_confirm_btn_ok);
                return false;
            }

            if (Username.Length < 4)
            {
                string message = string.Format(AppResources.field_length_min,
                    AppResources.act_login_hint_username, 4);
                await Application.Current.MainPage.DisplayAlert(AppResources.act_login_title_login, message, AppResources.dialog_confirm_btn_ok);
                return false;
            }

            if (Passwordtxt.Length < 5)
            {
                string message = string.Format(AppResources.field_length_min,
                    AppResources.act_login_hint_password, 5);
                await Application.Current.MainPage.DisplayAlert(AppResources.act_login_title_login, message, AppResources.dialog_confirm_btn_ok);
                return false;
            }

            if (!LoginHelper.IsPasswordSecure(Passwordtxt))
            {
                string message = string.Format(AppResources.not_secure,
                    AppResources.act_login_hint_password);
                await Application.Current.MainPage.DisplayAlert(AppResources.act_login_title_login, message, AppResources.dialog_confirm_btn_ok);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Api call to login.
        /// </summary>
        /// <returns></returns>
        private async Task<BEResult> VerifyCredentialsAsync()
        {
            // On iOS, logging in as APPSTORE_USER stores that name as CurrentDriverID and marks
            // the request. Any other user clears a leftover APPSTORE_USER entry so it is not kept
            // for them.
            bool isAppStoreLogin = false;
            if (Device.RuntimePlatform.Equals(Device.iOS))
            {
                if (string.Equals(Username, ViewConstants.APPSTORE_USER, StringComparison.OrdinalIgnoreCase))
                {
                    _persistentStorageManager.AddSensitiveValue(PersistenceKeys.CurrentDriverID, Username);
                    isAppStoreLogin = true;
                }
                else
                {
                    string currentUser = _persistentStorageManager.ReadSensitiveValue<string>(PersistenceKeys.CurrentDriverID);
                    if (currentUser != null && currentUser.Equals(ViewConstants.APPSTORE_USER, StringComparison.OrdinalIgnoreCase))
                    {
                        _persistentStorageManager.RemoveValue(PersistenceKeys.CurrentDriverID);
                    }
                }
            }

            // The loading indicator is disposed, and so hidden, when the awaited login task
            // finishes or throws.
            using (StartLoading(AppResources.LoadingMessage))
            {
                return await TaskManager.Current.ExecuteTaskAsync<BEResult>(CreateLoginRequest(isAppStoreLogin, false));
            }
        }

        /// <summary>
        /// The two flags change the request in separate ways: isAppStoreLogin replaces the MAC
        /// address with a fixed constant, and isBackground takes the password from the stored user
        /// instead of the entry field. Here it is only called with isBackground false.
        /// </summary>
        private LoginTask CreateLoginRequest(bool isAppStoreLogin, bool isBackground)
        {
            string mac = _networkInfoManager.GetMACAddress();

            if (isAppStoreLogin)
            {
                mac = ViewConstants.APPSTORE_USER_MAC_ADDRESS;
            }

            var version = _networkInfoManager.GetVersion(_version);
            var task = new LoginTask();

            _webServiceCallingInfomationProvider.FillTaskDefinition(ref task);

            // UserStatus.CurrentUser is set to the encrypted username before the request is
            // returned, whatever the login outcome.
            UserStatus.CurrentUser = Crypto.Encrypt(Username);

            task.User = Username;

            if (isBackground)
            {
                var user = _userRepository.FindByKey("UserName");
                // With no stored user, the null-conditional passes null to Decrypt.
                task.Password = Crypto.Decrypt(user?.Password);
            }
            else
            {
                task.Password = Passwordtxt;
            }

            task.Imei = mac;
            task.Version = version;
            // RuntimePlatform is lower-cased, so "iOS" is sent as "ios".
            task.DeviceOs = Device.RuntimePlatform.ToLower();
            return task;
        }

        /// <summary>
        /// Declared async void because it is handed on as a plain callback, both to
        /// CheckIfUserHasAcceptedMinimumPermissions and to
        /// ConfirmPermissionViewModel.isEverythingOk.
        /// </summary>
        private async void LoginProcess()
        {
            BEResult resp = await VerifyCredentialsAsync();
            // HandleResultLogin receives the login response and the follow-up work. Everything
            // inside the lambda runs under the "refreshing moves" loading indicator.
            HandleResultLogin(resp, async () =>
                    {
                        using (StartLoading(AppResources.refreshing_moves))
                        {
                            // The user and the three server flags are persisted before the order
                            // move request, so they are already stored whatever that request
                            // returns.
                            MessagingCenter.Send(new PersistLogMessage(true), "PersistLogMessage");
                            StoreUser(resp.IsROUser);
                            _persistentStorageManager.AddValue("DriverScanner", resp.IsDriverScanner);
                            _persistentStorageManager.AddValue("ViewRates", resp.ViewRates);
                            _persistentStorageManager.AddValue("ManualAcceptReject", resp.ManualAcceptReject);

                            OrderMove orderTask = new OrderMove();

                            _webServiceCallingInfomationProvider.FillTaskDefinition(ref orderTask);

                            var resultado = await TaskManager.Current.ExecuteTaskAsync<BEResult>(orderTask);

                            // When SessionHelper reports the order move result as an expired
                            // session, an alert is queued on the main thread and a background
                            // login starts. Returning here skips the navigation below.
                            if (SessionHelper.SessionExpiryValidator(resultado))
                            {
                                Logger.Current.LogInfo("Autologin from LoginViewModel::RefreshMoves");
                                Device.BeginInvokeOnMainThread(async () =>
                                {
                                    await Application.Current.MainPage.DisplayAlert(AppResources.error, AppResources.updateFail, AppResources.dialog_confirm_btn_ok);
                                });
                                this.LoginProcessInBackground();
                                return;
                            }

                            // Code 101 shows the general error, 102 shows the server's own
                            // message, 1 and 99 share the connection error, and 100 does nothing.
                            // Any unlisted code falls through silently, and every code, errors
                            // included, still goes on to the main menu.
                            switch (resultado.Result)
                            {
                                case 101:
                                    await ShowOkAlert(AppResources.error, AppResources.general_error);
                                    break;
                                case 102:
                                    await ShowOkAlert(AppResources.error, resultado.ResultMessage);
                                    break;
                                case 1:
                                case 99:
                                    await ShowOkAlert(AppResources.error, AppResources.dialog_connection_message_error);
                                    break;
                                case 100:
                                    // Nothing to do        
                                    break;
                                case 0:
                                    // The token subscription is attempted only when a Firebase
                                    // token has been stored; the call is not awaited, so
                                    // navigation does not wait for it.
                                    if (!string.IsNullOrEmpty(_persistentStorageManager.ReadValue<string>(PersistenceKeys.DeviceFirebaseToken)))
                                    {
                                        this.SubscribeFirebaseTokenToMiddleTier(_persistentStorageManager.ReadValue<string>(PersistenceKeys.DeviceFirebaseToken));
                                    }
                                    _plannedMovesAction.StoreAcceptReject(AcceptRejectOperation.Accept);
                                    break;
                            }

                            // The main menu is pushed first and the stack is cleared afterwards.
                            await _navigator.PushAsync<MainMenuViewModel>();
                            _navigator.ClearNavigationStack();
                        }
                    },
                false);
        }

        /// <summary>
        /// Builds the push-notification subscription task from the stored token and the platform
        /// name, and runs it through ExecuteStoreTaskAsync. Success, result 0, is only logged. The
        /// messaging-center unsubscribe runs whatever the result.
        /// </summary>
        private async Task SubscribeFirebaseTokenToMiddleTier(string firebaseToken)
        {
            var subscribePushNotificationTask = new SubscribePushNotificationTask();
            _webServiceCallingInfomationProvider.FillTaskDefinition(ref subscribePushNotificationTask);
            subscribePushNotificationTask.Token = firebaseToken;
            subscribePushNotificationTask.MobileOs = Device.RuntimePlatform;
            subscribePushNotificationTask.ActivityCode = "SubscribePushNotification";

            Logger.Current.LogInfo("Subscribing device firebase token to firebase server");
            var response = await TaskManager.Current.ExecuteStoreTaskAsync<BEResult>(subscribePushNotificationTask);
            if (response.Result == 0)
            {
                Logger.Current.LogInfo("###### Add registered token to middle tier");
            }

            MessagingCenter.Unsubscribe<NotificationMessage>(this, "SubscribeTokenToMiddleTier");
        }

        /// <summary>
        /// A null role flag is treated as false. Only one user record is kept, under the key
        /// "UserName", and its driver id and password are stored encrypted.
        /// </summary>
        private void StoreUser(bool? isROUser)
        {
            if (!isROUser.HasValue)
            {
                isROUser = false;
            }

            var user = _userRepository.FindByKey("UserName");
            if (user == null)
            {
                user = new BEUser
                {
                    nameUser = "UserName",
                    driverId = Crypto.Encrypt(Username),
                    Password = Crypto.Encrypt(Passwordtxt),
                    IsROUser = isROUser.Value,
                    RememberUser = Equals(RememberMeImageSource, CHECK_ICON),
                    IsLogEnabled = true
                };
                // A new record always keeps the encrypted password, even when remember-me is off;
                // RestoreUser only fills the password field when RememberUser is true.
                _userRepository.Add(user, true);
            }
            else
            {
                // A different driver clears the local moves. For example, stored driver "1234"
                // with typed "5678" wipes the moves before the new id is saved.
                if (Crypto.Decrypt(user.driverId) != Username)
                {
                    RemoveMovesFromRepository();
                }

                user.driverId = Crypto.Encrypt(Username);

                // With remember-me off, the flag is cleared but the previously stored password is
                // left in the record.
                if (Equals(RememberMeImageSource, CHECK_ICON))
                {
                    user.RememberUser = true;
                    user.Password = Crypto.Encrypt(Passwordtxt);
                }
                else
                {
                    user.RememberUser = false;
                }

                // A change in the role flag also wipes the moves, so a login that changes both
                // driver and role wipes them twice.
                if (user.IsROUser != isROUser)
                {
                    user.IsROUser = isROUser.Value;
                    RemoveMovesFromRepository();
                }

                user.IsLogEnabled = true;
                _userRepository.Update(user);
            }
        }

        /// <summary>
        /// Removes all moves and then cleans up the task repository. An exception from either step
        /// is logged, not rethrown, so the login flow carries on.
        /// </summary>
        protected void RemoveMovesFromRepository()
        {
            try
            {
                _readMove.RemoveAllMoves();
                TaskManager.Current.CleanUpTaskRepository();
            }
            catch (Exception ex)
            {
                _logger.LogError($"{nameof(LoginViewModel)} : {nameof(Exception)} - {ex}");
                return;
            }
        }

        /// <summary>
        /// Returns true when RetriveActiveUser finds a user and the fields have been filled from
        /// userData. With no user, the fields and the terms username are left untouched.
        /// </summary>
        private bool RestoreUser()
        {
            bool result = false;
            if (RetriveActiveUser() != null)
            {
                usernameWhoAcceptedTerms = userData.driverId.Decrypt();
                if (userData.RememberUser)
                {
                    // Remember-me on restores both the username and the decrypted password and
                    // checks the icon. Off restores only the username and empties the password.
                    Username = userData.driverId.Decrypt();
                    Passwordtxt = userData.Password.Decrypt();
                    RememberMeImageSource = CHECK_ICON;

                }
                else
                {
                    Username = userData.driverId.Decrypt();
                    Passwordtxt = string.Empty;

                    RememberMeImageSource = UNCHECK_ICON;
                }

                // These change events are raised here so the bindings pick up
                // RememberMeImageSource, which is an auto-property, and the localized labels after
                // restore.
                OnPropertyChanged("RememberMeImageSource");

                OnPropertyChanged("UserLabel");
                OnPropertyChanged("PasswordLabel");
                OnPropertyChanged("UserNamePlaceHolder");
                OnPropertyChanged("PasswordPlaceHolder");
                OnPropertyChanged("RememberMeText");
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Passes LoginProcess as the first callback. The second callback pushes
        /// ConfirmPermissionViewModel modally with LoginProcess as its isEverythingOk action, so
        /// login can continue from either path.
        /// </summary>
        private async void TermAccepted()
        {
            await CheckIfUserHasAcceptedMinimumPermissions(LoginProcess, async () =>
            {
                await _navigator.PushModalAsync<ConfirmPermissionViewModel>(vm => vm.isEverythingOk = LoginProcess);
            });
        }

        /// <summary>
        /// Called on CultureChangedMessage. Each raised property reads AppResources again, so bound
        /// labels switch to the new culture without rebuilding the page.
        /// </summary>
        private void RaiseLabelUpdate()
        {
            OnPropertyChanged("TitleLogin");
            OnPropertyChanged("UserLabel");
            OnPropertyChanged("PasswordLabel");
            OnPropertyChanged("UserNamePlaceHolder");
            OnPropertyChanged("PasswordPlaceHolder");
            OnPropertyChanged("RememberMeText");
        }
    }
}
