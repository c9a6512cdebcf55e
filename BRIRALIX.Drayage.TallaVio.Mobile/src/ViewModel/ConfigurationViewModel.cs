/*
 * Runs a settings screen that shows the app version, the driver ID, the history and log retention
 * days, the logging switch and the master data status. It also lets the user zip and share log
 * files, save these settings back to the stored user record, and download master data again.
 * OnPushed fills the list of day choices first. It then loads the user record into the bound
 * properties, applies defaults and reports whether any master data repository is empty.
 * SaveCommand writes the chosen values back to that same record. RefreshMasterData runs the
 * downloader task off the UI thread, offers a retry on failure and then checks the repository
 * counts again.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using TELDEVIA.Xamarin.Forms.Logging.Abstract;
using TELDEVIA.Xamarin.Forms.Logging.Share;
using TELDEVIA.Xamarin.Forms.Logging.Zip.Abstract;
using TELDEVIA.Xamarin.Forms.Persistence;
using TELDEVIA.Xamarin.Forms.Persistence.NoSQL.Abstract;
using Xamarin.Forms;
using BRIRALIX.Drayage.TallaVio.Mobile.Common.Helpers;
using BRIRALIX.Drayage.TallaVio.Mobile.Resources.Strings;
using BRIRALIX.Drayage.TallaVio.Mobile.Common.Util;
using BRIRALIX.Drayage.TallaVio.Mobile.Domain;
using BRIRALIX.Drayage.TallaVio.Mobile.Domain.Tasks.MasterData;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.Tasks.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Helpers;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.AppseeService;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.BackgroundTasks;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Files;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Logging;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.PubSubEvents;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Settings;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.ViewModels;
using BRIRALIX.Drayage.TallaVio.Mobile.Message;
using BRIRALIX.Drayage.TallaVio.Mobile.Services;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Persistence.NoSQL.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Domain.LocalServices;
using PCLStorage;

namespace BRIRALIX.Drayage.TallaVio.Mobile.ViewModel
{
    public class ConfigurationViewModel : CustomViewModelBase
    {  
        private readonly IConfigurationManager _applicationInfo;
        private readonly IBus _bus;
        private readonly IFolderProvider _folderProvider;
        private readonly ILogger _logger;
        private readonly IShareManager _shareManager;
        private readonly IUserRepository _userRepository;
        private readonly IZipper _zipper;
        private string _appVersion;
        private string _driverID;
        private string _txtLogSaveDay;
        private string _daysToKeepLog;
        private bool _isLogEnabled;
        private IList<ToolItems> _lstTools;
        private string _masterDataLastUpdate;
        private string _masterDataError;

        public ConfigurationViewModel(IConfigurationManager applicationInfo
            ,ILogger logger
            , IShareManager shareManager
            , IZipper zipper
            , IBus bus
            , IFolderProvider folderProvider
            , IAppseeService appseeService
            , IUserRepository userRepository)
        {
            _logger = logger;
            _shareManager = shareManager;
            _zipper = zipper;
            _bus = bus;
            _applicationInfo = applicationInfo;
            _folderProvider = folderProvider;
            _userRepository = userRepository;

            string appVersion = _applicationInfo.GetString("App.Version");
            // When the configuration has no "App.Version" entry, or it is blank, the screen shows
            // "1.0.0".
            AppVersion = string.IsNullOrWhiteSpace(appVersion) ? "1.0.0" : appVersion;

            // This command is built once here. SendLogCommand and SaveCommand build a new command
            // every time their getter is read.
            RefreshMasterDataCommand = CreateCommand(RefreshMasterData);
        }

        public override void OnAppearing()
        {
            base.OnAppearing();            
        }

        public IList<ToolItems> LstTools
        {
            get { return _lstTools; }
            set { SetProperty(ref _lstTools, value); }
        }

        public string TxtLogSaveDay
        {
            get { return _txtLogSaveDay; }
            set { SetProperty(ref _txtLogSaveDay, value); }
        }
        
        public string DriverID
        {
            get { return _driverID; }
            set { SetProperty(ref _driverID, value); }
        }

        public string AppVersion
        {
            get { return _appVersion; }
            protected set { SetProperty(ref _appVersion, value); }
        }

        public string MasterDataLastUpdate
        {
            get { return _masterDataLastUpdate; }
            protected set { SetProperty(ref _masterDataLastUpdate, value); }
        }

        public string MasterDataError
        {
            get { return _masterDataError; }
            set { SetProperty(ref _masterDataError, value); }
        }

        /// <summary>
        /// Stays null until PopulateDeleteHistoryDaysList runs in OnPushed, which must happen
        /// before the IndexOf lookup that uses it.
        /// </summary>
        public List<string> DeleteHistoryDays { get; set; }
        /// <summary>
        /// A plain auto-property that raises no change notification. It holds -1 when the stored
        /// history value is not one of the listed choices.
        /// </summary>
        public int SelectedIndex { get; set; }
        public IEnumerable<string> _daysToDeleteHistory = null;

        public IEnumerable<string> DaysToDeleteHistory
        {
            get { return _daysToDeleteHistory; }
            protected set { SetProperty(ref _daysToDeleteHistory, value); }
        }

        private string _selectDelHistoryDays;
        /// <summary>
        /// Holds the history value as read from the user record, or the default "5". SaveCommand
        /// uses it as the test for whether to save.
        /// </summary>
        public string selectDelHistoryDays
        {
            get { return _selectDelHistoryDays; }

            set { SetProperty(ref _selectDelHistoryDays, value); }
        }

        private string _selectedDelHistoryDays;
        /// <summary>
        /// Set in OnPushed only when the stored value matches a list entry. SaveCommand prefers it
        /// over selectDelHistoryDays.
        /// </summary>
        public string selectedDelHistoryDays
        {
            get { return _selectedDelHistoryDays; }

            set { SetProperty(ref _selectedDelHistoryDays, value); }
        }

        public bool IsLogEnabled
        {
            get { return _isLogEnabled; }
            set { SetProperty(ref _isLogEnabled, value); }
        }

        public int NextSyncInMinutes => 5;

        public string DaysToKeepLog
        {
            get { return _daysToKeepLog; }
            set { SetProperty(ref _daysToKeepLog, value); }
        }

        public ICommand SendLogCommand
        {
            get
            {
                return CreateCommand(async () =>
                {
                    
                    // With logging off, nothing is zipped and the user only sees the log error
                    // alert.
                    if (IsLogEnabled)
                    {
                        _logger.LogInfo("Send log command activated");
                        _appseeService.RecordScreenAction("SEND_LOGS_ACTION");

                        using (StartLoading(AppResources.lblCreatingLog))
                        {
                            // Both log folders are opened or created under the share folder that
                            // the folder provider returns.
                            IFolder rootFolder = await FileSystem.Current.GetFolderFromPathAsync(_folderProvider.GetFolderForShare());
                            // The logs are read from TallaVioLogs, and the zip is written to the
                            // separate TallaVioLog folder, so the archive never ends up inside
                            // the folder it is built from.
                            IFolder logsFolder = await rootFolder.CreateFolderAsync("TallaVioLogs", CreationCollisionOption.OpenIfExists);
                            IFolder sendLogsFolder = await rootFolder.CreateFolderAsync("TallaVioLog", CreationCollisionOption.OpenIfExists);
                            // ReplaceExisting makes every send start from an empty archive instead
                            // of adding to the previous one.
                            IFile zipFile = await sendLogsFolder.CreateFileAsync("TallaVioZip.zip", CreationCollisionOption.ReplaceExisting);

                            // The mutex is shared with TallaVioLogger and held only while the
                            // archive is built. The finally block releases it even if the zipper
                            // throws.
                            TallaVioLogger.LogWriteMutex.WaitOne();
                            try
                            {
                                // Create the zip file...
                                zipFile = await _zipper.CreateZipFromFilesInFolderAsync(zipFile, logsFolder);
                            }
                            finally
                            {
                                TallaVioLogger.LogWriteMutex.ReleaseMutex();
                            }

                            // Share the log zip file...
                            if (zipFile != null)
                            {
                                // The share is skipped when the zipper returns null, but the
                                // loading indicator still closes when the using block ends.
                                _shareManager.ShareFile(zipFile);
                            }
                            
                        }
                    }
                    else
                    {
                        await ShowOkAlert(AppResources.action_settings, AppResources.lblLogError);
                    }
                });
            }
        }
        public ICommand SaveCommand
        {
            get
            {
                return CreateCommand(async () =>
                {
                    // The check uses selectDelHistoryDays, but the value written to the user is
                    // selectedDelHistoryDays, or selectDelHistoryDays when that one is unset. The
                    // success alert below is shown whether or not a user record was found and
                    // updated.
                    if (!string.IsNullOrEmpty(selectDelHistoryDays))
                    {
                        // The user record is looked up by the literal key "UserName", just as it
                        // is in OnPushed.
                        var user = _userRepository.FindByKey("UserName");
                        if (user != null)
                        {
                            _appseeService.RecordScreenAction("SAVE_SETTINGS_ACTION");
                            // Example: a stored value of "9" is not among the choices "1" to "7",
                            // so selectedDelHistoryDays stays unset and "9" is written back
                            // unchanged.
                            user.HistoryDays = selectedDelHistoryDays ?? selectDelHistoryDays;
                            user.IsSaveHistoryDays = true;
                            user.IsLogEnabled = IsLogEnabled;
                            _userRepository.Update(user, false);
                            // The logging flag is also kept in the session, so the new value is
                            // available without reading the user record again.
                            SessionHelper.Current.AddValue("IsLogEnabledKey", IsLogEnabled);
                        }
                    }

                    await ShowOkAlert(AppResources.action_settings, AppResources.lblSaveSuccess);
                });
            }
        }

        public ICommand RefreshMasterDataCommand { get; private set; }

        private async Task RefreshMasterData()
        {
            BEResult resp = null;
            using (StartLoading(AppResources.lblDialogUpdatingMaster))
            {
                _logger.LogInfo("Updating Master Data ...");
                // The download and the read of the last-update value run on a worker thread, and
                // resp is captured from inside the lambda. MasterDataLastUpdate is therefore
                // assigned from that worker thread.
                await Task.Run(async () =>
                {
                    MasterDataDownloaderTask task = new MasterDataDownloaderTask();
                    // The task runs through TaskManager.Current, and its BEResult decides below
                    // whether a retry is offered.
                    resp = await TaskManager.Current.ExecuteTaskAsync<BEResult>(task);

                    //load last updated master data
                    string lastUpdate = _persistentStorageManager.ReadValue<string>("com.briralix.tallaviobttMasterDataLastUpdate");
                    if (!string.IsNullOrEmpty(lastUpdate))
                    {
                        MasterDataLastUpdate = lastUpdate;
                    }
                });
            }

            // Retry works by recursion. When a nested attempt returns, the outer call also logs
            // completion and calls LoadCountRepository, so both run once per attempt.
            if (!resp.IsCorrect)
            {
                _logger.LogInfo(string.Format("Error - {0} - {1}", resp.Result, resp.ResultMessage));

                //Ask to retry
                bool retry = await Application.Current.MainPage.DisplayAlert(AppResources.lblMasterData,
                     AppResources.errorMasterData,
                     AppResources.lblRetry,
                     AppResources.lblContinue);

                if (retry)
                {
                    await RefreshMasterData();
                }
            }
            
            _logger.LogInfo("Master data Update complete!");
            LoadCountRepository();
        }

        private void LoadCountRepository()
        {
            // The missing-data message appears if any of the three repository counts is zero, and
            // it is cleared only when all three are non-zero.
            if (SessionParameters.EquipmentSizeTypeRepositoryCount == 0
                || SessionParameters.PiecesRepositoryCount == 0
                || SessionParameters.CommoditiesRepositoryCount == 0)
            {
                MasterDataError = (AppResources.lblSettingsMissingData);
            }
            else
            {
                MasterDataError = string.Empty;
            }
        }

        public override void OnPushed()
        {
            base.OnPushed();
            // This must run before the user lookup, because IndexOf below reads DeleteHistoryDays.
            PopulateDeleteHistoryDaysList();

            var user = _userRepository.FindByKey("UserName");
            if (user != null)
            {
                // The driver ID is stored encrypted in the user record and decrypted here only for
                // display.
                DriverID = Crypto.Decrypt(user.driverId);
                selectDelHistoryDays = user.HistoryDays;
                // IndexOf returns -1 for a value that is not listed or is null, and the guard
                // below skips the indexing in that case.
                SelectedIndex = DeleteHistoryDays.IndexOf(selectDelHistoryDays);
                if (SelectedIndex >= 0)
                {
                    selectedDelHistoryDays = DeleteHistoryDays[SelectedIndex];
                }
                IsLogEnabled = user.IsLogEnabled;
                DaysToKeepLog = user.LogDays;
            }

            // Applies when no user record exists or the record has no history value. The same
            // default is used for DaysToKeepLog below.
            if (string.IsNullOrEmpty(selectDelHistoryDays))
            {
                selectDelHistoryDays = "5";
            }

            if (string.IsNullOrEmpty(DaysToKeepLog))
            {
                DaysToKeepLog = "10";
            }

            string lastUpdate = _persistentStorageManager.ReadValue<string>("com.briralix.tallaviobttMasterDataLastUpdate");
            if (!string.IsNullOrEmpty(lastUpdate))
            {
                MasterDataLastUpdate = lastUpdate;
            }

            LoadCountRepository();
            // UpdateMenu is async void and is not awaited. LstToolItems returns an already
            // finished task, so the menu message is sent before OnPushed returns.
            UpdateMenu();
        }

        public override void OnPopped()
        {
            base.OnPopped();
            // Sets a static flag on GeofenceTallaVio each time this screen is removed from
            // navigation.
            GeofenceTallaVio.isValidScreen = true;
        }

        async void UpdateMenu()
        {
            // The service instance is created but not used in the lines that follow.
            ToolBarItemService _toolbarService = new ToolBarItemService();

            LstTools = await LstToolItems();
            // The tool list goes out as the argument of a "CMenu" message sent with a
            // TickedMessage as the sender.
            MessagingCenter.Send(new TickedMessage(), "CMenu", LstTools);
        }

        public Task<List<ToolItems>> LstToolItems()
        {
            List<ToolItems> lstTool = new List<ToolItems>();

            // The first argument is the same text as the SendLogCommand property name, and the
            // second is the label shown for the item.
            lstTool.Add(new ToolItems("SendLogCommand", AppResources.btnSendLog));
            return Task.FromResult(lstTool);
        }
        private void PopulateDeleteHistoryDaysList()
        {
            // The choices are the seven strings "1" through "7".
            string values = "1|2|3|4|5|6|7";
            string[] source = values.Split('|');
            DeleteHistoryDays = new List<string>();
            // The empty ObservableCollection assigned here is replaced two lines later by the
            // DeleteHistoryDays list itself, so both properties end up referring to the same list.
            DaysToDeleteHistory = new System.Collections.ObjectModel.ObservableCollection<string>();

            for (int i = 0; i <= source.Length - 1; ++i)
            {
                DeleteHistoryDays.Add(source[i]);
            }
            DaysToDeleteHistory = DeleteHistoryDays;
            // The change notification for DaysToDeleteHistory is raised again here by name, after
            // the assignment through the protected setter.
            OnPropertyChanged("DaysToDeleteHistory");
        }
    }
}
