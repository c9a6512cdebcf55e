/*
 * Keeps a bound history list of moves read with status "C" and trims it by age. Each time the
 * screen appears, a worker deletes every "C" move whose finish time is older than the user's
 * HistoryDays (default 5), together with its document files. The list is then refilled on the main
 * thread, and a DocStatusUpdated event is raised. That event starts a background loop that asks
 * for each move's document status and writes it back into the list. A separate search flow looks
 * up a move id through a web task, shows it in TempHistoryList and can store it as a "C" move.
 * Handlers and subscriptions added in OnAppearing are removed in OnDisappearing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using TELDEVIA.Xamarin.Forms.Logging.Abstract;
using TELDEVIA.Xamarin.Forms.Persistence.Storage;
using Xamarin.Forms;
using BRIRALIX.Drayage.TallaVio.Mobile.Common.Util;
using BRIRALIX.Drayage.TallaVio.Mobile.Domain.LocalServices;
using BRIRALIX.Drayage.TallaVio.Mobile.Domain.Tasks;
using BRIRALIX.Drayage.TallaVio.Mobile.Domain.Tasks.Documents;
using BRIRALIX.Drayage.TallaVio.Mobile.Domain.Tasks.MoveDetail;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.Constant;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.BackgroundTasks;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Files;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Move;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Persistence.NoSQL.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.ViewModels;
using BRIRALIX.Drayage.TallaVio.Mobile.Message;
using BRIRALIX.Drayage.TallaVio.Mobile.Navigation;
using BRIRALIX.Drayage.TallaVio.Mobile.Resources.Strings;
using BRIRALIX.Drayage.TallaVio.Mobile.Services;
using BRIRALIX.Drayage.TallaVio.Mobile.ViewModel.Move;
using ToolBarItem = BRIRALIX.Drayage.TallaVio.Mobile.Entity.ToolItems;

namespace BRIRALIX.Drayage.TallaVio.Mobile.ViewModel
{
    public class HistoryMovesViewModel : CustomViewModelBase
    {
        /// <summary>
        /// Send-document records, looked up by move id so their files can be deleted with the move.
        /// </summary>
        private readonly IBeSendDocumentRepository _beSendDocumentRepository;
        private readonly IFolderProvider _folderProvider;
        /// <summary>
        /// Static, so it is shared by every instance. It is created lazily by
        /// Current_DocStatusUpdated and cancelled, disposed and set to null in OnDisappearing.
        /// </summary>
        private static CancellationTokenSource _cancellationTokenSource;
        private IList<ToolBarItem> _lstTools;
        /// <summary>
        /// Refilled by Clear plus AddRange from GetMoveList("C"), each time followed by
        /// HandleAppointmentDateInHistory so row flags and document status are reset.
        /// </summary>
        public ObservableRangeCollection<BEMoveDetail> HistoryList { get; } = new ObservableRangeCollection<BEMoveDetail>();
        /// <summary>
        /// Holds at most the single move found by SearchHistoryButton, shown while the search view
        /// is open.
        /// </summary>
        public ObservableRangeCollection<BEMoveDetail> TempHistoryList { get; } = new ObservableRangeCollection<BEMoveDetail>();



        /// <summary>
        /// Only stores the injected services; no data is read until OnAppearing.
        /// </summary>
        public HistoryMovesViewModel(INavigator navigator, IReadMove readMove, IPersistentStorageManager persistentStorageManager, IBeSendDocumentRepository beSendDocumentRepository, IFolderProvider folderProvider, IUserRepository userRepository, ILogger logger)
        {
            _navigator = navigator;
            _readMove = readMove;
            _persistentStorageManager = persistentStorageManager;
            _beSendDocumentRepository = beSendDocumentRepository;
            _folderProvider = folderProvider;
            _userRepository = userRepository;
            _logger = logger;
        }

        /// <summary>
        /// The three toolbar commands carry the same names as the keys built in LstToolItems.
        /// </summary>
        public ICommand RefreshHistory => CreateCommand(async () => await CleanupHistory());
        public ICommand DeleteHistory => CreateCommand(async () => await DeleteHistoryRepository());
        public ICommand SearchHistory => CreateCommand(async () => await SearchHistoryAsync());
        public ICommand SearchHistoryBackButton => CreateCommand(async () => await SearchHistoryBackButtonAsync());

        /// <summary>
        /// The tapped move reaches the detail screen through the initializer passed to PushAsync.
        /// </summary>
        public ICommand ShowDetailCommand => this.CreateCommand<BEMoveDetail>(
            async detail =>
            {
                await _navigator.PushAsync<MoveDetailViewModel>(vm => vm.DetailGeneral = detail);
            });

        public ICommand ScanDocumentCommand => this.CreateCommand<BEMoveDetail>(
            async detail =>
            {
                await _navigator.PushAsync<SendDocumentViewModel>(vm => vm.DetailGeneral = detail);
            }
            );

        /// <summary>
        /// Raising LastUpdated makes bindings read the stored value again.
        /// </summary>
        public override void OnPushed()
        {
            OnPropertyChanged("LastUpdated");
            base.OnPushed();
        }

        /// <summary>
        /// userData is loaded before CleanupHistory because HandleAppointmentDateInHistory reads
        /// userData.IsROUser. Handlers are attached before the refill because the refill raises
        /// DocStatusUpdated, which starts the status fetch.
        /// </summary>
        public override async void OnAppearing() // This event get triggers when user comes back on this screen. For eg coming from deatil screen, settings
        {
            base.OnAppearing();
            userData = _userRepository.FindByKey("UserName");
            GeofenceTallaVio.isValidScreen = true;
            UpdateAfterTransaction();
            // Each += here has a matching -= in OnDisappearing, so repeated appearances do not
            // stack handlers.
            DocStatusUpdated += Current_DocStatusUpdated;
            TaskManager.Current.RefreshMove += Current_RefreshMove;
            HandlerReceivedRefreshHistory();
            await CleanupHistory();
            IsSearchBarVisible = false;
            IsHistoryListVisible = true;
            CompletedMoveId = string.Empty;
        }

        /// <summary>
        /// Starts a cleanup from the main thread; the returned task is not awaited, so this returns
        /// at once while the purge runs on a worker.
        /// </summary>
        protected override void UpdateUI()
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                _logger.LogInfo("HistoryMoves :: UpdateUI");
                CleanupHistory();
            });
        }

        /// <summary>
        /// Undoes everything OnAppearing attached.
        /// </summary>
        public override void OnDisappearing() // This event get trigger when user leave the screen. For eg navigates from this screen to detail, settings etc.
        {
            TaskManager.Current.RefreshMove -= Current_RefreshMove;
            MessagingCenter.Unsubscribe<TickedMessage, IList<ToolBarItem>>(this, "Send2");
            MessagingCenter.Unsubscribe<TickedMessage, string>(this, "ReloadHistoryList");
            DocStatusUpdated -= Current_DocStatusUpdated;
            IsSearchBarVisible = false;
            // Cancelling stops the status loop at its next per-move check. Setting the field to
            // null lets the next fetch create a fresh source.
            if (_cancellationTokenSource != null)
            {
                _cancellationTokenSource.Cancel();
                _cancellationTokenSource.Dispose();
                _cancellationTokenSource = null;
            }
            IsSearchHistoryEnabled = false;
        }

        /// <summary>
        /// Builds the toolbar items and broadcasts them on "Send2" with the list as argument.
        /// </summary>
        private async void UpdateAfterTransaction()
        {
            var toolBarItemService = new ToolBarItemService();
            LstTools = await LstToolItems();
            MessagingCenter.Send(new TickedMessage(), "Send2", LstTools);
        }


        public string LastUpdated
        {
            get
            {
                var lastUpdate = _persistentStorageManager.ReadValue<string>("LastUpdate");
                // Without a stored "LastUpdate" the current time is shown in current culture, e.g.
                // "Mar 05, 14:30".
                return !string.IsNullOrEmpty(lastUpdate) ? lastUpdate : DateTime.Now.ToString("MMM dd, HH:mm");
            }
        }

        /// <summary>
        /// Returns an already completed task over three fixed items.
        /// </summary>
        public Task<List<ToolBarItem>> LstToolItems()
        {
            var items = new List<ToolBarItem>
            {
                new ToolBarItem("RefreshHistory", AppResources.menu_refresh_history),
                new ToolBarItem("DeleteHistory", AppResources.menu_delete_history),
                new ToolBarItem("SearchHistory", AppResources.menu_search_history)
            };

            return Task.FromResult(items);
        }

        #region Primary

        /// <summary>
        /// On a "ReloadHistoryList" message, reloads the list from storage. Called from OnAppearing
        /// and SearchHistoryBackButtonAsync and unsubscribed in OnDisappearing.
        /// </summary>
        private void HandlerReceivedRefreshHistory()
        {
            MessagingCenter.Subscribe<TickedMessage, string>(this, "ReloadHistoryList", (sender, arg) =>
            {
                HistoryList.Clear();
                HistoryList.AddRange(_readMove.GetMoveList("C"));
                HandleAppointmentDateInHistory();
            });
        }


        /// <summary>
        /// The purge runs on the thread pool inside the StartLoading scope. The list refill is only
        /// posted from there, so it may run after that scope ends.
        /// </summary>
        protected async Task CleanupHistory()
        {
            await Task.Run(() =>
            {
                using (StartLoading(AppResources.LoadingMessage))
                {
                    CleanupHistoryInternal();
                }
            });
        }

        /// <summary>
        /// Runs only after a yes answer. ToList takes a snapshot, so removing moves does not alter
        /// the sequence being walked. Files go first, while the move id still locates its document
        /// records.
        /// </summary>
        protected async Task DeleteHistoryRepository()
        {
            if (await ShowYesNoAlert(AppResources.title_activity_history_moves, AppResources.dialog_confirmation_delete_history))
            {
                foreach (var historyItem in _readMove.GetMoveList("C").ToList())
                {
                    DeleteFiles(historyItem.ExternalMoveId);
                    _readMove.RemoveMove(historyItem);
                }

                HistoryList.Clear();
                HistoryList.AddRange(_readMove.GetMoveList("C"));
                HandleAppointmentDateInHistory();
            }
        }

        /// <summary>
        /// Swaps the list for the search bar; nothing inside awaits, so it completes synchronously.
        /// </summary>
        protected async Task SearchHistoryAsync()
        {
            IsSearchBarVisible = true;
            IsSearchHistoryEnabled = true;
            IsHistoryListVisible = false;
        }
        /// <summary>
        /// Restores the list view and re-subscribes the reload message that OnDisappearing or an
        /// earlier state may have dropped.
        /// </summary>
        protected async Task SearchHistoryBackButtonAsync()
        {
            HandlerReceivedRefreshHistory();
            IsSearchBarVisible = false;
            IsHistoryListVisible = true;
            CompletedMoveId = string.Empty;
            TempHistoryList.Clear();
        }

        /// <summary>
        /// Deletes every existing file path of every send-document record whose Id matches the
        /// move. Then it removes a directory at destFolder, which ends as the last path visited, or
        /// empty when there were none.
        /// </summary>
        private void DeleteFiles(string externalMoveId)
        {
            string destFolder = string.Empty;
            var beDocumentsList = _beSendDocumentRepository.FindAll(n => n.Id == externalMoveId).ToList();
            foreach (var document in beDocumentsList)
            {
                foreach (var path in document.MoveDocuments.Paths)
                {
                    destFolder = path;
                    if (_folderProvider.FileExists(path))
                    {
                        _folderProvider.DeleteImage(path);
                    }
                }
            }

            _folderProvider.FileExists(destFolder);
            _folderProvider.DeleteDirectory(destFolder);
        }

        /// <summary>
        /// Runs on a worker thread from CleanupHistory; the refill of HistoryList, which is bound
        /// to the UI, is posted to the main thread. Files are deleted before each move record so the record's id
        /// is still available to find its documents.
        /// </summary>
        private void CleanupHistoryInternal()
        {
            try
            {
                var dateFormat = "MM/dd/yyyy HH:mm";
                var userData = _userRepository.FindByKey("UserName");
                // An empty HistoryDays becomes "5", and a non-numeric value also ends as 5; "10"
                // gives a ten-day window.
                var historyDays = string.IsNullOrEmpty(userData.HistoryDays) ? "5" : userData.HistoryDays;
                int days = 0;
                if (!int.TryParse(historyDays, out days))
                {
                    days = 5;
                }

                // With days = 5, a move that finished six days ago is purged and one that finished
                // four days ago is kept.
                DateTime dateToRemove = DateTime.Now.Subtract(TimeSpan.FromDays(days));

                // The filter is fully evaluated by ToList before the loop. A TimeFinishMove not in
                // exact "MM/dd/yyyy HH:mm" form throws before any move is deleted, and the outer
                // catch then skips the refill as well.
                foreach (var moveItem in _readMove.GetMoveList("C").ToList().Where(x => DateTime.ParseExact(x.TimeFinishMove, dateFormat,
                    CultureInfo.InvariantCulture) < dateToRemove).ToList())
                {
                    DeleteFiles(moveItem.ExternalMoveId);
                    _readMove.RemoveMove(moveItem);
                    _logger.LogInfo("Move delete from History:" + moveItem.ExternalMoveId);
                }

                // HistoryList is bound to the view, so it is changed only on the main thread; the
                // inner catch logs failures there.
                Device.BeginInvokeOnMainThread(() =>
                {
                    try
                    {
                        HistoryList.Clear();
                        HistoryList.AddRange(_readMove.GetMoveList("C"));
                        HandleAppointmentDateInHistory();
                    }
                    catch (Exception uiEx)
                    {
                        _logger.LogError(uiEx.ToString());
                    }
                });
            }
            catch (Exception ex)
            {
                _logger.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Reads the userData field loaded in OnAppearing, not the local one in
        /// CleanupHistoryInternal. Every row is reset to a white background and DocStatus None. The
        /// empty-message event then has Current_DocStatusUpdated fetch the real statuses.
        /// </summary>
        private void HandleAppointmentDateInHistory()
        {
            foreach (var moveItem in HistoryList)
            {
                moveItem.IsRODateVisible = userData.IsROUser;
                moveItem.IsTRKDateVisible = !userData.IsROUser;
                moveItem.MoveBackground = "#ffffff";
                moveItem.DocStatus = ViewConstants.DocRequirementStatus.None;
            }

            OnDocStatusUpdated(string.Empty);
        }

        #endregion

        #region Document Status

        /// <summary>
        /// IsLoading doubles as a guard, so an event arriving while a fetch or any other loading
        /// runs is dropped. UpdateDocStatusTasksAsync's finally clears it.
        /// </summary>
        private void Current_DocStatusUpdated(string message)
        {
            if (IsLoading) return;
            try
            {
                IsLoading = true;
                if (_cancellationTokenSource == null)
                {
                    _cancellationTokenSource = new CancellationTokenSource();
                }
                var cancellationToken = _cancellationTokenSource.Token;
                using (StartLoading(AppResources.LoadingMessage))
                {
                    // The continuation runs only when the Task.Run task itself is cancelled, that
                    // is, when the token fired before the delegate began. The delegate's finally
                    // never runs then.
                    Task.Run(() => UpdateDocStatusTasksAsync(cancellationToken), cancellationToken).ContinueWith(t => IsLoading = false, TaskContinuationOptions.OnlyOnCanceled);
                }
            }
            catch (Exception ex)
            {
                _logger.LogError($"Exception Current_DocStatusUpdated : {ex}");
            }
        }

        /// <summary>
        /// Works on a snapshot so the loop is not broken by HistoryList being refilled meanwhile,
        /// and writes back on the main thread to the slot that still holds the same move, skipping
        /// moves no longer in the list.
        /// </summary>
        private async void UpdateDocStatusTasksAsync(CancellationToken cancellationToken)
        {
            try
            {
                // index counts processed moves but is not used to place results; IndexOf is used
                // instead.
                List<BEMoveDetail> historyList = new List<BEMoveDetail>(HistoryList);
                var index = 0;

                foreach (BEMoveDetail move in historyList)
                {
                    // Checked once per move; the token is not passed into the fetch, so a request
                    // already running finishes first.
                    cancellationToken.ThrowIfCancellationRequested();
                    index++;
                    ViewConstants.DocRequirementStatus docStatus = await FetchRequiredDocumentsAsync(move.ExternalMoveId);
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        move.DocStatus = docStatus;
                        var position = HistoryList.IndexOf(move);
                        if (position >= 0)
                        {
                            // Assigning the same item back to its slot is what notifies the bound
                            // list that the row's DocStatus changed.
                            HistoryList[position] = move;
                        }
                    });
                }
            }
            catch (OperationCanceledException ex)
            {
                _logger.LogInfo($"UpdateDocStatusTasksAsync was cancelled:{ex}");
            }
            catch (Exception ex)
            {
                _logger.LogError($"Exception in UpdateDocStatusTasksAsync:: {ex}");
            }
            finally
            {
                IsLoading = false;
            }
        }

        /// <summary>
        /// Null reply or null list gives None, an empty list gives Complete, any document with
        /// IsScanned false gives Incomplete, and otherwise Complete. For example, three documents
        /// with one unscanned gives Incomplete.
        /// </summary>
        private async Task<ViewConstants.DocRequirementStatus> FetchRequiredDocumentsAsync(string externalMoveId)
        {
            _logger.LogInfo($"Fetching Document Status for {externalMoveId}");
            var requiredDocumentTask = new RequiredDocumentTask { ExternalMoveId = externalMoveId };
            var scanStatus = await TaskManager.Current.ExecuteTaskAsync<BEScanStatusList>(requiredDocumentTask);
            _logger.LogInfo($"Fetched Document Status for {externalMoveId}");
            var scanStatusList = scanStatus?.ScanStatusList;
            if (scanStatusList != null && scanStatusList.Length == 0)
            {
                return ViewConstants.DocRequirementStatus.Complete;
            }

            if ((scanStatusList != null) && (scanStatusList.Any(doc => !doc.IsScanned)))
            {
                return ViewConstants.DocRequirementStatus.Incomplete;
            }

            return (scanStatusList != null)
                ? ViewConstants.DocRequirementStatus.Complete
                : ViewConstants.DocRequirementStatus.None;
        }

        /// <summary>
        /// This class both raises the event and handles it through Current_DocStatusUpdated.
        /// </summary>
        public event DocStatusUpdateDelegate DocStatusUpdated;
        private void OnDocStatusUpdated(string messaage)
        {
            DocStatusUpdated?.Invoke(messaage);
        }

        #endregion Document Status


        /// <summary>
        /// The command that performs a Move search
        /// </summary>
        public ICommand SearchHistoryButton => CreateCommand(async () =>
        {
            // An empty CompletedMoveId leaves only this new empty list and shows nothing.
            SearchedMoveDetailList = new List<BEMoveDetail>();
            if (!string.IsNullOrEmpty(CompletedMoveId))
            {
                using (StartLoading(AppResources.LoadingMessage))
                {
                    try
                    {
                        // GetMoveDetails yields null when the task throws, which leads to the
                        // not-found alert below.
                        SearchedMoveDetail = await GetMoveDetails(CompletedMoveId);

                        if (SearchedMoveDetail != null && !string.IsNullOrEmpty(SearchedMoveDetail.ExternalMoveId))
                        {
                            // A move already stored locally, in any status, is not offered again;
                            // an info alert is shown instead.
                            var moveDetail = _readMove.GetAllMoves().Where(x => x.ExternalMoveId == SearchedMoveDetail.ExternalMoveId).FirstOrDefault();
                            if (moveDetail == null)
                            {
                                SearchedMoveDetailList.Add(SearchedMoveDetail);
                                TempHistoryList.Clear();
                                TempHistoryList.AddRange(SearchedMoveDetailList);
                            }
                            else
                            {
                                await ShowOkAlert(AppResources.titleInfo, AppResources.moveStatus_ExistMessage);
                            }
                        }
                        else
                        {
                            await ShowOkAlert(AppResources.titleInfo, AppResources.moveStatus_Message);
                        }
                    }
                    catch (Exception ex)
                    {
                        await ShowOkAlert(AppResources.error, ex.Message);
                        _logger.LogError($"Exception Search Complted WO# : {ex}");
                    }
                }
                // The search bar stays open after every search attempt so another id can be
                // entered.
                IsSearchBarVisible = true;
            }
        });

        /// <summary>
        /// The command that performs a Move Add to History
        /// </summary>
        public ICommand AddToHistoryButtonAsync => CreateCommand(async () =>
        {
            // A move already in HistoryList is not stored again, but the search view is still
            // closed below.
            bool IsMoveInTheExistingList = false;
            if (await ShowYesNoAlert(AppResources.addtoHistory, AppResources.addtoHistory_message))
            {
                try
                {
                    foreach (BEMoveDetail moveDetail in HistoryList)
                    {
                        if (moveDetail.ExternalMoveId == SearchedMoveDetail.ExternalMoveId)
                            IsMoveInTheExistingList = true;
                    }
                    if (!IsMoveInTheExistingList)
                    {
                        if (string.IsNullOrEmpty(SearchedMoveDetail.TimeFinishMove))
                        {
                            // Written in the same format CleanupHistoryInternal parses, so the
                            // added move is kept for HistoryDays days from now.
                            SearchedMoveDetail.TimeFinishMove = DateTime.Now.ToString("MM/dd/yyyy HH:mm", CultureInfo.InvariantCulture);
                        }
                        // Status "C" is what makes GetMoveList("C") return the move after
                        // UpdateMove stores it.
                        SearchedMoveDetail.MoveStatus = "C";
                        SearchedMoveDetailList.Add(SearchedMoveDetail);
                        _readMove.UpdateMove(SearchedMoveDetail);
                        HistoryList.Clear();
                        HistoryList.AddRange(_readMove.GetMoveList("C"));
                        IsLoading = false;
                        HandleAppointmentDateInHistory();
                    }
                    IsSearchBarVisible = false;
                    IsHistoryListVisible = true;
                    CompletedMoveId = string.Empty;
                    TempHistoryList.Clear();
                }
                catch (Exception ex)
                {
                    await ShowOkAlert(AppResources.error, ex.Message);
                    _logger.LogError($"Exception Add to History : {ex}");
                }
            }
        });
        /// <summary>
        /// Resets the search state before the request. Any exception, including reading Result on a
        /// null reply, turns into a null return.
        /// </summary>
        public async Task<BEMoveDetail> GetMoveDetails(string externamMoveId)
        {
            BEMoveDetail detail = null;
            SearchedMoveDetail = new BEMoveDetail();
            SearchedMoveDetailList = new List<BEMoveDetail>();
            var request = new GetMoveDetailTask();
            try
            {
                // Common request fields are filled before the move id is set on the request.
                _webServiceCallingInfomationProvider.FillTaskDefinition(ref request);

                request.ExternalMoveId = externamMoveId;

                detail = await TaskManager.Current.ExecuteTaskAsync<BEMoveDetail>(request);
                if (detail.Result == 0) { return detail; }
            }
            catch (Exception)
            {
                detail = null;
                _logger.LogInfo($"SearchTheMove: Move Does Not Exist {externamMoveId}");
            }

            return detail;
        }

        public IList<ToolBarItem> LstTools
        {
            get { return _lstTools; }
            // SetProperty stores the value and raises the change notification for bindings.
            set { SetProperty(ref _lstTools, value); }
        }

        private bool _isSearchBarVisible;
        public bool IsSearchBarVisible
        {
            get { return _isSearchBarVisible; }
            set { SetProperty(ref _isSearchBarVisible, value); }
        }

        private bool _isSearchHistoryEnabled;
        /// <summary>
        /// Set true by SearchHistoryAsync and false in OnDisappearing.
        /// </summary>
        public bool IsSearchHistoryEnabled
        {
            get { return _isSearchHistoryEnabled; }
            set { SetProperty(ref _isSearchHistoryEnabled, value); }
        }

        /// <summary>
        /// Bindable property signifying the WO which is entered 
        /// </summary>
        private string _completedMoveId;
        public string CompletedMoveId
        {
            get { return _completedMoveId; }
            set { SetProperty(ref _completedMoveId, value); }
        }

        private bool _isHistoryListVisible;
        /// <summary>
        /// Toggled opposite to IsSearchBarVisible by the search, back and add flows, and shown
        /// again on appearing.
        /// </summary>
        public bool IsHistoryListVisible
        {
            get { return _isHistoryListVisible; }
            set { SetProperty(ref _isHistoryListVisible, value); }
        }

        private BEMoveDetail _searchedMoveDetail;
        /// <summary>
        /// Set by GetMoveDetails and the search command; AddToHistoryButtonAsync reads it to store
        /// the move.
        /// </summary>
        public BEMoveDetail SearchedMoveDetail
        {
            get { return _searchedMoveDetail; }
            set { SetProperty(ref _searchedMoveDetail, value); }
        }

        private List<BEMoveDetail> _searchedMoveDetailList;
        /// <summary>
        /// Replaced with a new list at each search and each GetMoveDetails call.
        /// </summary>
        public List<BEMoveDetail> SearchedMoveDetailList
        {
            get { return _searchedMoveDetailList; }
            set { SetProperty(ref _searchedMoveDetailList, value); }
        }
    }
}
