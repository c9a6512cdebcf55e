/*
 * Starts and runs the Xamarin.Forms application, connecting startup services, connectivity
 * tracking and push-notification navigation. The constructor copies the resolver, navigator and
 * persistent storage into static fields, which lets the static notification handler work without
 * an App instance. OnStart initializes configuration, localization, the task manager, logging, the
 * session helper and crypto. It then runs the bootstrapper, subscribes to connectivity changes,
 * publishes the current connection state and counts cached lookup lists on a background thread.
 * OnSleep and OnResume maintain a foreground flag, and OnResume also raises a static event so
 * listeners can refresh.
 */
#region ================ USED NAMESPACES

using PCLAppConfig;
using System;
using System.Reflection;
using System.Threading.Tasks;
using TELDEVIA.Xamarin.Forms.Logging.Abstract;
using TELDEVIA.Xamarin.Forms.Mvvm.Bootstraping;
using TELDEVIA.Xamarin.Forms.Persistence.Storage;
using Xamarin.Forms;
using Xamarin.Essentials;
using BRIRALIX.Drayage.TallaVio.Mobile.Common.Helpers;
using BRIRALIX.Drayage.TallaVio.Mobile.Common.Util;
using BRIRALIX.Drayage.TallaVio.Mobile.DependencyInjection;
using BRIRALIX.Drayage.TallaVio.Mobile.Extensions;
using BRIRALIX.Drayage.TallaVio.Mobile.Helpers;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.BackgroundTasks;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Move;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Persistence.NoSQL.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Persistence.Session.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Resources.Strings;
using Plugin.Connectivity;
using Plugin.Connectivity.Abstractions;
using BRIRALIX.Drayage.TallaVio.Mobile.Navigation;
using BRIRALIX.Drayage.TallaVio.Mobile.Message;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Infrastructure;



#endregion
namespace BRIRALIX.Drayage.TallaVio.Mobile
{
    /// <summary>
    /// App.
    /// </summary>
    public partial class App : Application
    {
        #region Fields 

        /// <summary>
        /// Created in the constructor with this App and the resolver, and run only in the second
        /// try block of OnStart.
        /// </summary>
        private readonly Bootstrapper _bootstrapper;

        /// <summary>
        /// The resolver.
        /// </summary>
        private readonly IResolver _resolver;

        /// <summary>
        /// Static copy of the resolver, needed because NavigateToPageAfterTappingOnPushNotification
        /// is static; each App construction overwrites it.
        /// </summary>
        private static IResolver _resolverNotification;

        private WebServiceCallingInfomationProvider _infomationProvider;

        private LocalizationConfig _localizationConfig;


        /// <summary>
        /// Represents the Background/Foreground.
        /// </summary>
        public bool IsAppinForeground { get; set; }

        /// <summary>
        /// Represents the navigation service.
        /// </summary>
        private static INavigator navigationService;

        /// <summary>
        /// Represents persistentstorageinstance.
        /// </summary>
        private static IPersistentStorageManager persistentStorage;

        /// <summary>
        /// Represents the move reader.
        /// </summary>
        private static IReadMove _readMove;

        /// <summary>
        /// Represents when the app is launches at backgroud or foreground via push notification.
        /// </summary>
        public static bool IsNotificationReceived = false;

        #endregion


        #region Constructors and destructors.                

        /// <summary>
        /// Initializes a new instance of the <see cref="App"/> class.
        /// </summary>
        /// <param name="resolver">The resolver.</param>
        public App(IResolver resolver)
        {
            // The static fields below are reassigned on every construction, so the most recently
            // constructed App supplies them.
            _resolver = resolver;
            _resolverNotification = resolver;
            navigationService = _resolver.Resolve<BRIRALIX.Drayage.TallaVio.Mobile.Navigation.INavigator>();
            persistentStorage = _resolver.Resolve<IPersistentStorageManager>();
            InitializeComponent();
            _bootstrapper = new Bootstrapper(this, resolver);
        }

        #endregion
        protected override void OnStart()
        {           
            // Order matters here: the configuration manager is loaded first, ahead of
            // localization, the task manager, logging and the session helper. Any exception ends
            // this block, so the calls after the failing one are skipped and the error is
            // logged.
            try
            {
                VersionTracking.Track();                

                InitializeConfigurationManager();
                InitializeLocalization();
                InitializeTaskManager();
                InitializeLog();
                InitializeSessionHelper();
                Crypto.Init();
                Logger.Current.LogInfo(string.Format("IF app starts {0}", DateTime.Now));
            }
            catch (Exception ex1)
            {
                Logger.Current.LogError(string.Format("OnStart initialization Exception : {0}", ex1));
            }


            // This block runs even when the first block threw, so bootstrapping can proceed with
            // only some services initialized.
            try
            {
                _bootstrapper.Run();
                // Subscribing before reading the current state means a change during startup still
                // reaches UpdateInternetStatus.
                CrossConnectivity.Current.ConnectivityChanged += AskConnectivityChanged;
                // Publishes the state once at startup, so the session value and subscribers have a
                // value before any change event.
                UpdateInternetStatus(CrossConnectivity.Current.IsConnected);
                // Not awaited, so OnStart returns before the counts are set; failures are caught
                // and logged inside LoadRepositoryCount.
                Task.Run(() => { LoadRepositoryCount(); }).ConfigureAwait(false);
            }
            catch (Exception ex2)
            {
                Logger.Current.LogError(string.Format("OnStart bootstrap Exception : {0}", ex2));

            }

        }

        /// <summary>
        /// Stores the lengths of the cached lookup arrays in SessionParameters, for example 12
        /// commodities and 5 piece types give counts of 12 and 5. A null repository or list leaves
        /// the previous counts unchanged. A null inner array throws, the exception is logged, and
        /// any count not yet set keeps its previous value.
        /// </summary>
        private void LoadRepositoryCount()
        {
            try
            {
                IBePieceTypeCommoditiesRepository pieceTypeCommoditiesRepository = _resolver.Resolve<IBePieceTypeCommoditiesRepository>();
                if (pieceTypeCommoditiesRepository != null)
                {
                    Entity.BEPieceTypeCommodities beEquipmentSizeTypesList = pieceTypeCommoditiesRepository.GetPieceTypeCommoditiesObject();
                    if (beEquipmentSizeTypesList != null)
                    {
                        SessionParameters.CommoditiesRepositoryCount = beEquipmentSizeTypesList.CommoditiesList.Length;
                        SessionParameters.PiecesRepositoryCount = beEquipmentSizeTypesList.PieceTypeList.Length;
                    }
                }

                // Reached only if the piece-type block did not throw.
                IBeEquipmentSizeTypesRepository beEquipmentSizeTypesRepository = _resolver.Resolve<IBeEquipmentSizeTypesRepository>();
                if (beEquipmentSizeTypesRepository != null)
                {
                    Entity.BEEquipmentSizeTypesList beEquipmentSizeTypesList = beEquipmentSizeTypesRepository.GetEquipmentSizeTypesList();
                    if (beEquipmentSizeTypesList != null)
                    {
                        SessionParameters.EquipmentSizeTypeRepositoryCount = beEquipmentSizeTypesList.EqpSizeTypes.Length;
                    }
                }

            }
            catch (Exception ex)
            {
                Logger.Current.LogError(string.Format("LoadRepositoryCount Exception : {0}", ex));
            }
        }

        /// <summary>
        /// InitializeLog
        /// </summary>       
        private void InitializeLog()
        {
            // Broadcasts a PersistLogMessage built with false under the key "PersistLogMessage";
            // only receivers already subscribed get it.
            MessagingCenter.Send<PersistLogMessage>(new PersistLogMessage(false), "PersistLogMessage");            
        }

        /// <summary>
        /// InitializeSessionHelper
        /// </summary>
        private void InitializeSessionHelper()
        {
            // Guarded so a repeated OnStart does not replace an existing session helper.
            if (SessionHelper.Current == null)
            {
                SessionHelper.Init(_resolver.Resolve<IPersistentStorageManager>());
            }
        }

        /// <summary>
        /// InitializeTaskManager
        /// </summary>
        private void InitializeTaskManager()
        {
            if (TaskManager.Current == null)
            {
                // Installs the resolved TaskManager as the shared instance only when none exists
                // yet.
                TaskManager.InitTaskManager(_resolver.Resolve<TaskManager>());
            }
        }


        /// <summary>
        /// InitializeLocalization
        /// </summary>
        private void InitializeLocalization()
        {
            // Both objects come from the resolver; the localization config supplies the culture
            // name used below.
            _localizationConfig = _resolver.Resolve<LocalizationConfig>();
            _infomationProvider = _resolver.Resolve<WebServiceCallingInfomationProvider>();

            //// Initialize Localize here to avoid null proxies.
            if (Device.OS == TargetPlatform.Android || Device.OS == TargetPlatform.iOS)
            {
                // The configured culture name is turned into culture info by the platform
                // ILocalize service, and all AppResources lookups then use it. On other platforms
                // the resource culture stays unchanged.
                string lang = _localizationConfig.GetCurrentCulture();
                AppResources.Culture = DependencyService.Get<ILocalize>().GetCurrentCultureInfo(lang);
            }
        }

        /// <summary>
        /// InitializeConfigurationManager
        /// </summary>
        private static void InitializeConfigurationManager()
        {
            //// We can load the current assembly this way because we are inside it.
            if (ConfigurationManager.AppSettings == null)
            {
                // Reads the embedded App.config from this assembly; because of the AppSettings
                // check, later calls do nothing.
                ConfigurationManager.Initialise(typeof(App).GetTypeInfo().Assembly.GetManifestResourceStream("BRIRALIX.Drayage.TallaVio.Mobile.App.config"));
            }
        }

        /// <summary>
        /// OnSleep.
        /// </summary>        
        protected override void OnSleep()
        {
            // Handle when your app sleeps          
            Logger.Current.LogInfo(string.Format("IF app goes sleep/background/close at {0}", DateTime.Now));
            // The flag is set to true only in OnResume, so after the first launch it keeps its
            // default of false until the app resumes.
            IsAppinForeground = false;            
        }

        /// <summary>
        /// OnResume
        /// </summary>
        protected override void OnResume()
        {
            Logger.Current.LogInfo(string.Format("IF app comes foreground {0}", DateTime.Now));
            IsAppinForeground = true;            
            // An empty message is passed; listeners react to the event itself.
            UIUpdateDelegate(string.Empty);
        }

        /// <summary>
        /// Works only after an App has been constructed, because it reads static fields set by the
        /// constructor. It sets IsNotificationReceived before navigating. Both branches pop to the
        /// root page and differ only in what they log.
        /// </summary>
        public static async Task NavigateToPageAfterTappingOnPushNotification()
        {
            Logger.Current.LogInfo("PushNotificationReceived - TapEvent Starts");
            _readMove = _resolverNotification.Resolve<IReadMove>();
            IsNotificationReceived = true;
            if (_readMove.GetOnGoingMove() != null)
            {
                Logger.Current.LogInfo("PushNotificationReceived - TapEvent to Refresh OnGoingMove");
                await navigationService.PopToRootAsync();                
            }
            else
            {
                await navigationService.PopToRootAsync();                
                Logger.Current.LogInfo("PushNotificationReceived - RefreshMove not done for Null OngoingMove");
            }
        }
        /// <summary>
        /// Static event, so subscribers stay referenced until they unsubscribe.
        /// </summary>
        public static event UIUpdateDelegate UIUpdateFromBackground;
        
        private void UIUpdateDelegate(string message)
        {           
            // The null check skips invocation when nothing is subscribed.
            if (UIUpdateFromBackground != null)
            {
                UIUpdateFromBackground.Invoke(message);
            }
        }       
        /// <summary>
        /// UpdateInternetStatus
        /// </summary>
        /// <param name="state"></param>
        private void UpdateInternetStatus(bool state)
        {
            // The state is stored under "InternetConnection" and the matching OnLine or OffLine
            // message is then sent under the same key.
            _resolver.Resolve<ISessionRepository<bool>>().AddOrUpdate("InternetConnection", state);
            if (state)
            {
                MessagingCenter.Send<InternetConnectionMessaging>(InternetConnectionMessaging.OnLine, "InternetConnection");
            }
            else
            {
                MessagingCenter.Send<InternetConnectionMessaging>(InternetConnectionMessaging.OffLine, "InternetConnection");
            }
        }

        /// <summary>
        /// AskConnectivityChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AskConnectivityChanged(object sender, ConnectivityChangedEventArgs e)
        {
            // Forwards each change, so the stored state and the broadcast always match the latest
            // event.
            UpdateInternetStatus(e.IsConnected);
        }

    }
}
