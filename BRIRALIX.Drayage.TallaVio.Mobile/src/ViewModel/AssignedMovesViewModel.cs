/*
 * Shows the driver's assigned moves in sections for ongoing moves, paused moves and each calendar
 * day, and decides which moves get a Start button. OnAppearing loads the user, subscribes to
 * geofencing messages, start-failed messages and refresh events, and then calls ShowAssignedMoves.
 * ShowAssignedMoves reads and sorts the moves, asks GetOrdersWithStartEligible for the external
 * ids that may start, marks and saves each move, and rebuilds GroupedItems. Which moves may start
 * depends on the stored contiguity flag, any ongoing, paused or last finished move, and sequence
 * numbers within a trip. Starting a move asks for confirmation and then pushes the move detail
 * page; OnDisappearing must undo the subscriptions made in OnAppearing.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using TELDEVIA.Xamarin.Forms.Persistence.NoSQL.Abstract;
using TELDEVIA.Xamarin.Forms.Persistence.Storage;
using Xamarin.Forms;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Common;
using BRIRALIX.Drayage.TallaVio.Mobile.Helpers;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.AppseeService;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.BackgroundTasks;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Infrastructure;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Move;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Persistence.NoSQL.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Persistence.Session.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.ViewModels;
using BRIRALIX.Drayage.TallaVio.Mobile.Message;
using BRIRALIX.Drayage.TallaVio.Mobile.Navigation;
using BRIRALIX.Drayage.TallaVio.Mobile.Domain.LocalServices;
using BRIRALIX.Drayage.TallaVio.Mobile.Domain.Services.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.ViewModel.Move;
using BRIRALIX.Drayage.TallaVio.Mobile.Services;
using BRIRALIX.Drayage.TallaVio.Mobile.ViewModels;
using BRIRALIX.Drayage.TallaVio.Mobile.Resources.Strings;

namespace BRIRALIX.Drayage.TallaVio.Mobile.ViewModel
{
    /// <inheritdoc />
    public class AssignedMovesViewModel : RefreshMovesViewModel
    {
        #region Instance Variables

        /// <summary>
        /// Same storage manager instance that is handed to the base constructor; in this class it
        /// is only used to write the "OnGoingExists" flag, while reads go through
        /// _persistentStorageManager.
        /// </summary>
        private readonly IPersistentStorageManager _persistentStorageManagerLocal;

        private readonly ISessionRepository<bool> _sessionConnection;

        /// <summary>
        /// Guards StartMoveCommand: while it is true, further taps return at once, so only one
        /// start flow runs at a time.
        /// </summary>
        private bool IsStartBusy { get; set; } = false;

        /// <summary>
        /// Toolbar entries built by LstToolItems and broadcast by UpdateMenuOptions.
        /// </summary>
        private IList<ToolItems> _lstTools;

        /// <summary>
        /// Flat list rebuilt on every ShowAssignedMoves; GroupAssignedMoves reads it to build the
        /// sections.
        /// </summary>
        private IList<BEMoveDetail> _assignedMoves;

        /// <summary>
        /// Sections bound by the view; each rebuild replaces the whole collection, so one property
        /// change is raised per rebuild.
        /// </summary>
        private ObservableCollection<GroupAssignedList> _groupedItems;

        private bool _isOnDisAppearing = false;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="AssignedMovesViewModel" /> class.
        /// </summary>
        /// <param name="navigator">The navigator.</param>
        /// <param name="readMove">The read move.</param>
        /// <param name="sessionConnection">The session connection.</param>
        /// <param name="userRepository">The user repository.</param>
        public AssignedMovesViewModel(INavigator navigator,
            IReadMove readMove,
            ISessionRepository<bool> sessionConnection,
            IPersistentStorageManager persistentStorageManager,
            IUserRepository userRepository,
            IAppseeService appseeService,
            IPlannedMovesAction plannedMovesAction,
            IWebServiceCallingInfomationProvider webServiceCallingInfomationProvider, 
            IGpsRepository gpsRepository) : 
            base(webServiceCallingInfomationProvider, plannedMovesAction, persistentStorageManager, userRepository) 
        {
            // Stores the services that the message handlers and commands below rely on; the
            // storage manager and user repository also go to the base constructor.
            _navigator = navigator;
            _readMove = readMove;
            _sessionConnection = sessionConnection;
            _persistentStorageManagerLocal = persistentStorageManager;
            _gpsRepository = gpsRepository;
        }

        #endregion
        #region Methods

        /// <inheritdoc />
        public override void OnPushed()
        {
            // LstToolItems returns an already completed task, so the await inside
            // UpdateMenuOptions continues at once and the toolbar list is set and sent on "Send3"
            // before base.OnPushed runs.
            UpdateMenuOptions();

            base.OnPushed();
        }

        /// <inheritdoc />
        public override void OnAppearing()
        {  
            // Must be loaded before ShowAssignedMoves, which reads IsROUser from it for every
            // move.
            userData = (BEUser)(_userRepository.FindByKey("UserName"));
            GeofenceTallaVio.isValidScreen = true;
            this.HandlerReceivedGeofencingMessage();
            this.HandlerReceivedStartFailedUIUpdateMessage();
            // Each += here is paired with a -= in OnDisappearing; without that pairing, every
            // later appearance would attach the handler again and the list would be rebuilt
            // several times per event.
            TaskManager.Current.RefreshMove += Current_RefreshMove;
            GeofenceTallaVio.ScreenRefresh += Current_ScreenRefresh;
            ShowAssignedMoves();
        }

        /// <summary>
        /// AutoFinishMove pushes the move detail page on the main thread. AutoStartNextMove and
        /// UpdateUI rebuild the list through UpdateUI, and any other status is ignored.
        /// </summary>
        private void Current_ScreenRefresh(GeofencingMessage message)
        {
            if (message.Status == GeofencingMessage.AutoFinishMove.Status)
            {
                Logger.Current.LogInfo("AutoFinishMove from AssignedMovesViewModel::Current_ScreenRefresh");
                Device.BeginInvokeOnMainThread(async () =>
                {
                    await _navigator.PushAsync<MoveDetailViewModel>();
                });
            }
            else if (message.Status == GeofencingMessage.AutoStartNextMove.Status || message.Status == GeofencingMessage.UpdateUI.Status)
            {
                UpdateUI();
            }
        }

        /// <summary>
        /// Marshals to the main thread because ShowAssignedMoves replaces bound collections and
        /// this hook can be reached from event handlers.
        /// </summary>
        protected override void UpdateUI()
        {
            _logger.LogInfo("AssignedMoves :: UpdateUI");
            Device.BeginInvokeOnMainThread( () =>
            {
                ShowAssignedMoves();
            });
        }
        /// <inheritdoc />
        public override void OnDisappearing()
        {
            // Reverses the subscriptions made in OnAppearing, and also removes any "Send3"
            // subscription held for this instance.
            GeofenceTallaVio.ScreenRefresh -= Current_ScreenRefresh;
            TaskManager.Current.RefreshMove -= Current_RefreshMove;
            MessagingCenter.Unsubscribe<TickedMessage, IList<ToolItems>>(this, "Send3");
            MessagingCenter.Unsubscribe<GeofencingMessage>(this, "Geofencing");
            MessagingCenter.Unsubscribe<GeofencingMessage>(this, "StartFailedUpdateUI");
        }

        private void HandlerReceivedStartFailedUIUpdateMessage()
        {
            // The handler acts only when the message status is StartFailedUpdateUI; other statuses
            // on this channel are ignored.
            MessagingCenter.Subscribe<GeofencingMessage>(this, "StartFailedUpdateUI", (o) =>
            {
                if (o.Status == GeofencingMessage.StartFailedUpdateUI.Status)
                {
                    Logger.Current.LogInfo("###### UIUpdate after start failed from AssignedMovesViewModel::HandlerReceivedStartFailedUIUpdateMessage()");
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        ShowAssignedMoves();
                    });
                }
            });
        }

        private void HandlerReceivedGeofencingMessage()
        {
            // AutoFinishMove pushes the move detail page and AutoStartNextMove reloads the list;
            // unlike Current_ScreenRefresh, this channel does not act on the UpdateUI status.
            MessagingCenter.Subscribe<GeofencingMessage>(this, "Geofencing", (o) =>
            {
                if (o.Status == GeofencingMessage.AutoFinishMove.Status)
                {
                    Logger.Current.LogInfo("###### FinishMoveProcess from AssignedMovesViewModel::HandlerReceivedGeofencingMessage()");
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        await _navigator.PushAsync<MoveDetailViewModel>();
                    });
                }
                else if (o.Status == GeofencingMessage.AutoStartNextMove.Status)
                {
                    Logger.Current.LogInfo("###### UIUpdate from AssignedMovesViewModel::HandlerReceivedGeofencingMessage()");
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        ShowAssignedMoves();
                    });
                }
            });
        }

        /// <summary>
        /// Lsts the tool items.
        /// </summary>
        /// <returns>Task&lt;System.Collections.Generic.List&lt;ToolItems&gt;&gt;.</returns>
        public Task<List<ToolItems>> LstToolItems()
        {
            List<ToolItems> toolItems = new List<ToolItems>();
            // The key "RefreshCommand" matches the name of the RefreshCommand property below.
            toolItems.Add(new ToolItems("RefreshCommand", AppResources.menu_refresh_moves));

            return Task.FromResult(toolItems);
        }

        public IList<ToolItems> LstTools
        {
            get
            {
                return _lstTools;
            }
            set
            {
                SetProperty(ref _lstTools, value);
            }
        }

        public IList<BEMoveDetail> AssignedMoves
        {
            get
            {
                return _assignedMoves;
            }
            set
            {
                SetProperty(ref _assignedMoves, value);
            }
        }

        public ObservableCollection<GroupAssignedList> GroupedItems
        {
            get
            {
                return _groupedItems;
            }
            set
            {
                SetProperty(ref _groupedItems, value);
            }
        }

        /// <summary>
        /// Taken in HandleStartMoveTransition just before IsTimeToRunService compares it with the
        /// stored send time.
        /// </summary>
        private DateTime newConfirmationDate { get; set; }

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

        private async void UpdateMenuOptions()
        {
            new ToolBarItemService();
            LstTools = await LstToolItems();
            MessagingCenter.Send<TickedMessage, IList<ToolItems>>(new TickedMessage(), "Send3", LstTools);
        }

        private void ShowAssignedMoves()
        {
            // The order produced by SortMoveList drives the InternalId numbering, which move is
            // picked first during eligibility, and the order of the date sections.
            IEnumerable<BEMoveDetail> moveDetailsListSqlite = _readMove.GetMoveList("A");

            List<BEMoveDetail> list = SortMoveList(moveDetailsListSqlite);

            _logger.LogInfo("Sorted Assigned List = " + String.Join(",", list.Select(x => x.ExternalMoveId)));

            // Computed on the sorted list, because the helpers pick moves by position and by
            // sequence number.
            List<string> ordersWithStartEligible = GetOrdersWithStartEligible(list);

            _logger.LogInfo("Start Eligible List = " + String.Join(",", ordersWithStartEligible));

            // A new list instance makes the setter raise a change; the later Add calls on this
            // plain List raise no per-item notification, so the view follows GroupedItems instead.
            AssignedMoves = new List<BEMoveDetail>();
            int i = 0;
            foreach (BEMoveDetail moveDetail in list)
            {
                i = i + 1;
                // InternalId is the 1-based position in the sorted list; for example, the third
                // move gets 3.
                moveDetail.InternalId = i;
                // An RO user sees the RO date and every other user sees the truck date, so exactly
                // one of the two is visible.
                moveDetail.IsRODateVisible = userData.IsROUser;
                moveDetail.IsTRKDateVisible = !userData.IsROUser;

                if (ordersWithStartEligible.Contains(moveDetail.ExternalMoveId))
                {
                    moveDetail.ShowStartButtonInAssigned = true;
                }
                else
                {
                    moveDetail.ShowStartButtonInAssigned = false;
                }
                
                // A move that can be started, or that is ongoing without pre-start, gets the
                // #ffffff background; every other move gets #EAEAEA.
                moveDetail.MoveBackground = (moveDetail.ShowStartButtonInAssigned || moveDetail.IsOnGoingWithoutPreStart()) ? "#ffffff" : "#EAEAEA";

                // Writes the computed flags back, so later reads of this move carry the same start
                // and background state.
                _readMove.UpdateMove(moveDetail);
                AssignedMoves.Add(moveDetail);
            }

            GroupAssignedMoves();

            // Raised after the sections are rebuilt so a binding on LastUpdated can refresh.
            OnPropertyChanged("LastUpdated");
        }

        private void GroupAssignedMoves()
        {
            GroupedItems = new ObservableCollection<GroupAssignedList>();


            // OrderByDescending on the bool OnGoing puts true before false. The section is only
            // added when it has moves, even though its heading is always set.
            var ong = AssignedMoves
                    .Where(x =>  x.IsOnGoingWithoutPreStart())
                     .OrderByDescending(x => x.OnGoing);
            var group1 = new GroupAssignedList();
            group1.AddRange(ong);
            group1.Heading = AppResources.ongoing.ToUpper();

            if (ong.Any())
                GroupedItems.Add(group1);


            // Uses the same filter as GetPausedMovesInAssigned: paused and not ongoing.
            var paused = AssignedMoves.Where(x => x.IsPaused && !x.OnGoing);
            var group2 = new GroupAssignedList();
            group2.AddRange(paused);
            group2.Heading = AppResources.paused.ToUpper();
            if (paused.Any())
                GroupedItems.Add(group2);

            // Remaining moves are not paused and are either not ongoing, or ongoing with status
            // event 1005.
            var masterListRemaining = AssignedMoves.Where(x => !x.IsPaused && (!x.OnGoing || (x.OnGoing && x.StatusEventOA == 1005)));
            // Compares only the calendar day, so moves at 08:00 and at 17:30 on the same day fall
            // into one section.
            var listOfDates = masterListRemaining.Select(o => o.GroupHeaderDate.Date).Distinct(); // Distinct groupings.

            _logger.LogInfo("listOfDates --> " + String.Join(", ", listOfDates.Select(n => n.ToString()).ToArray()));
            foreach (var theDate in listOfDates)
            {
                var group = new GroupAssignedList();

                // One section per day, holding every remaining move with that GroupHeaderDate day.
                var listRemaining =
                   masterListRemaining
                        .Where(x => x.GroupHeaderDate.Date.Equals(theDate.Date));

                _logger.LogInfo(String.Format("listRemain --> Date is {0} => Moves are {1}", theDate, String.Join(", ", listRemaining.Select(n => n.ExternalMoveId).ToArray())));

                group.AddRange(listRemaining);
                // The heading is the day passed through FormattedDate and upper-cased.
                group.Heading = theDate.Date.FormattedDate().ToUpper();
                GroupedItems.Add(group);
            }
        }
        #endregion

        #region Commands

        /// <summary>
        /// Gets the refresh command.
        /// </summary>
        /// <value>The refresh command.</value>
        public ICommand RefreshCommand => CreateCommand(async () => await GoToRefreshMoves());

        /// <summary>
        /// Gets the set current move.
        /// </summary>
        /// <value>The set current move.</value>
        public ICommand SetCurrentMove
            => CreateCommand<BEMoveDetail>(async (BEMoveDetail detail) =>
            {
                // Records the move id with the action name before opening the detail page for the
                // tapped move.
                _appseeService.RecordScreenAction($"{detail.MoveId.ToString()}:SET_CURRENT_MOVE_ACTION");
                await _navigator.PushAsync<MoveDetailViewModel>(vm => { vm.DetailGeneral = detail; });
            });

        public ICommand StartMoveCommand => CreateCommand<BEMoveDetail>(async (BEMoveDetail detail) =>
        {
            if(IsStartBusy)
            {
                return;
            }

            // The flag is set before the loading indicator opens and cleared after it is disposed
            // by the using block.
            IsStartBusy = true;

            using (StartLoading(AppResources.LoadingMessage))
            {
                await HandleStartMoveTransition(detail);
            }

            IsStartBusy = false;
        });

        private async Task GoToRefreshMoves()
        {
            // Pulls fresh moves through the base RefreshMoves and then rebuilds the list so the
            // new data shows.
            await RefreshMoves();
            ShowAssignedMoves();
        }

        private async Task HandleStartMoveTransition(BEMoveDetail moveDetail)
        {
            var moveOnGoing = _readMove.GetOnGoingMove();
            // The transition path applies only when an ongoing move is past Confirmed. With no
            // ongoing move, the lifted comparison against null is false, so the move starts
            // directly.
            if (moveOnGoing?.CurrentState() > MoveState.Confirmed)
            {
                //store the current date to be verified
                newConfirmationDate = DateTime.Now;
                //validate the last time the service was sent
                await IsTimeToRunService(async () =>
                {
                    await PerformStartMove(moveDetail, isMoveTransition: true);
                });

            }
            else
            {
                await PerformStartMove(moveDetail);
            }
        }

        private async Task PerformStartMove(BEMoveDetail detail, bool isMoveTransition = false)
        {
            var startMessage = string.Format(AppResources.dialog_sm_message, detail.ExternalMoveId);
            // Only a Yes answer pushes the detail page; No leaves everything unchanged.
            if (await ShowYesNoAlert(AppResources.dialog_sm_title, startMessage))
            {
                // The flags tell the detail page to start this move and whether it must first run
                // the transition of the current ongoing move.
                await _navigator.PushAsync<MoveDetailViewModel>(vm =>
                {
                    vm.DetailGeneral = detail;
                    vm.IsStartAction = true;
                    vm.ExecuteOnGoingMoveTransition = isMoveTransition;
                });
            }
        }

        private async Task IsTimeToRunService(Action action)
        {
            // The stored UTC-style value is turned to local time before it is compared with
            // DateTime.Now.
            var dateHour = _persistentStorageManager.ReadValue<DateTime>("ShareSaveDateHour").ToLocalTime();

            // For example, with a stored send at 10:00:20 and a tap at 10:00:50 the gap is 0.5
            // minutes, so the alert shows and the action is skipped. A tap at 10:01:30 gives about
            // 1.17 minutes, so the action runs.
            if ((newConfirmationDate - dateHour).TotalMinutes < 1)
            {
                await ShowOkAlert(AppResources.lastDateConfirmation_title, AppResources.MustWaitOneMinute);
                return;
            }
            action();
        }
        #endregion

        #region Helpers
        /// <summary>
        /// Returns the external ids of the moves that get a Start button. Without contiguity,
        /// several moves may qualify; with contiguity, at most one does.
        /// </summary>
        protected List<String> GetOrdersWithStartEligible(List<BEMoveDetail> sortedAssignedList)
        {
            var moveOrdersWithStartEligible = new List<String>();

            // Reset on every call and set to true only below, when an ongoing move without
            // pre-start exists, so readers never see a stale true.
            _persistentStorageManagerLocal.AddValue("OnGoingExists", false);

            var moveOnGoing = _readMove.GetOnGoingMove();

            // Read on every call, so a change to the stored flag takes effect on the next rebuild.
            isContiguous = _persistentStorageManager.ReadValue<bool>("IS_CONTIGUITY_ENFORCED");
            
            if (!isContiguous)
            {
                if (moveOnGoing == null)
                {
                    // Paused moves take priority: when any exist, the trip continuation and head
                    // rules are decided by GetOrdersToStartWithPausedStatus.
                    var pausedMoves = GetPausedMovesInAssigned(sortedAssignedList);
                    //First check if there is a paused move inside the Assigned list
                    if (pausedMoves != null && pausedMoves.Any())
                    {
                        moveOrdersWithStartEligible = GetOrdersToStartWithPausedStatus(pausedMoves, sortedAssignedList);
                    }
                    //Then get the Assigned order with the new Start button
                    else
                    {
                        //For trip order - checking the last finished moves on same trip
                        var lastFinishedMove = _readMove.GetLastFinishedMove();
                        // If the last finished move belonged to a trip, only the next move of that
                        // same trip may start.
                        if (lastFinishedMove != null && !String.IsNullOrEmpty(lastFinishedMove.TripNo))
                        {
                            moveOrdersWithStartEligible = GetNextOrderInOnGoingTrip(lastFinishedMove, sortedAssignedList);
                        }

                        // Falls back to every standalone move plus each trip's head when the trip
                        // has no later move left.
                        if (moveOrdersWithStartEligible == null || moveOrdersWithStartEligible.Count == 0)
                        {
                            moveOrdersWithStartEligible = GetOrdersWithStartButtonWithoutOnGoing(sortedAssignedList);
                        }
                    }
                }
                else
                {
                    // If the ongoing move does not pass IsOnGoingWithoutPreStart, this branch does
                    // nothing and the empty list is returned.
                    if (moveOnGoing != null && moveOnGoing.IsOnGoingWithoutPreStart())
                    {
                        _persistentStorageManagerLocal.AddValue("OnGoingExists", true);

                        // An ongoing move at or before Confirmed blocks every start.
                        if (moveOnGoing.CurrentState() <= MoveState.Confirmed)
                        {
                            moveOrdersWithStartEligible.Clear();
                        }
                        else
                        {
                            // A standalone ongoing move leaves all standalone moves and trip heads
                            // startable.
                            if (string.IsNullOrEmpty(moveOnGoing.TripNo))
                            {
                                moveOrdersWithStartEligible = GetOrdersWithStartButtonWithoutOnGoing(sortedAssignedList);
                            }
                            else
                            {
                                // Once the ongoing move is the last one of its trip, the normal
                                // standalone and head rules apply again; otherwise only the next
                                // move in its trip may start.
                                if (IsOnGoingLastMove(moveOnGoing, sortedAssignedList))
                                {
                                    moveOrdersWithStartEligible = GetOrdersWithStartButtonWithoutOnGoing(sortedAssignedList);
                                }
                                else
                                {
                                    // Add order with start button for next move.
                                    moveOrdersWithStartEligible = GetNextOrderInOnGoingTrip(moveOnGoing, sortedAssignedList);
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                if (moveOnGoing == null)
                {
                    // With contiguity and nothing ongoing, only one move may start: the first pick
                    // of GetFirstOrder.
                    moveOrdersWithStartEligible = GetFirstOrder(sortedAssignedList);
                }
                else
                {
                    if (moveOnGoing != null && moveOnGoing.IsOnGoingWithoutPreStart())
                    {
                        _persistentStorageManagerLocal.AddValue("OnGoingExists", true);

                        if (moveOnGoing.CurrentState() <= MoveState.Confirmed)
                        {
                            moveOrdersWithStartEligible.Clear();
                        }
                        else
                        {
                            // With contiguity and an ongoing move past Confirmed, only the single
                            // earliest remaining move by tour date and sequence may start.
                            moveOrdersWithStartEligible = GetNextOrder(moveOnGoing, sortedAssignedList);
                        }
                    }
                }
            }

            return moveOrdersWithStartEligible;
        }

        ///<summary>
        /// Gets the assigned moves grouped by tour date and ordered by sequence number,
        /// the first move will get the Start button. 
        /// </summary>
        /// <param name="sortedAssignedList">The assigned moves.</param>
        private List<String> GetFirstOrder(List<BEMoveDetail> sortedAssignedList)
        {
            var moveOrdersWithStartEligible = new List<String>();

            if (sortedAssignedList.Any())
            {
                String Order1 = string.Empty;

                // Excludes moves that are already ongoing, so an ongoing move is never offered
                // again.
                var listNoTrips = sortedAssignedList.FindAll(x => !x.IsOnGoingWithoutPreStart());
                
                // GroupBy keeps the order in which each tour day first appears. For sorted moves A
                // (day1, seq 2), B (day1, seq 1) and C (day2, seq 1), the first group is day1, its
                // lowest sequence is B, so only B is returned.
                Order1 = listNoTrips.GroupBy(g => g.TourDate().Date).Select(p => p.OrderBy(o => o.SequenceNo).FirstOrDefault()).Select(o => o.ExternalMoveId).FirstOrDefault();

                if (!string.IsNullOrEmpty(Order1))
                {
                    moveOrdersWithStartEligible.Add(Order1);
                }
            }

            return moveOrdersWithStartEligible;
        }
        ///<summary>
        /// Gets the assigned moves ordered by tour date ascending and sequence number,
        /// Second Order that get start button after the first move start and it will not be performed to any order until the first will be completed.
        /// </summary>
        /// <param name="moveOnGoing">The ongoing move.</param>
        /// <param name="sortedAssignedList">The sorted assigned moves.</param>
        private List<String> GetNextOrder(BEMoveDetail moveOnGoing, List<BEMoveDetail> sortedAssignedList)
        {
            var moveOrdersWithStartEligible = new List<String>();

            if (moveOnGoing != null && sortedAssignedList.Any())
            {
                String Order2 = string.Empty;

                // Orders across all days rather than within the first day. For X (day2, seq 1), Y
                // (day1, seq 3) and Z (day1, seq 2), the result is Z.
                var sortedList = sortedAssignedList.FindAll(x => !x.IsOnGoingWithoutPreStart())
                    .OrderBy(x => x.TourDate().Date)
                    .ThenBy(x => x.SequenceNo)
                    .Select(o => o.ExternalMoveId).FirstOrDefault();

                Order2 = sortedList;

                if (!string.IsNullOrEmpty(Order2))
                {
                    moveOrdersWithStartEligible.Add(Order2);
                }
            }

            return moveOrdersWithStartEligible;
        }

        /// <summary>
        /// Gets the ongoing moves for the same trip assigned.
        /// </summary>
        /// <param name="moveOnGoing">The sorted move on going.</param>
        /// <param name="sortedAssignedList">The sorted assigned moves.</param>
        private List<String> GetNextOrderInOnGoingTrip(BEMoveDetail moveOnGoing, List<BEMoveDetail> sortedAssignedList)
        {
            var moveOrdersWithStartEligible = new List<String>();

            if (moveOnGoing != null && sortedAssignedList.Any())
            {
                String Order3 = string.Empty;

                // Picks the smallest later sequence in the same trip that is not already ongoing.
                // For an ongoing trip T move at seq 2, with T moves at seq 1, 3 and 4, the result
                // is seq 3; with no later move, the list is empty.
                Order3 = sortedAssignedList.FindAll(x => !string.IsNullOrEmpty(x.TripNo) && !x.IsOnGoingWithoutPreStart() && x.TripNo.Equals(moveOnGoing.TripNo) && x.SequenceNo > moveOnGoing.SequenceNo)
                         .OrderBy(x => x.SequenceNo)
                         .Select(o => o.ExternalMoveId).FirstOrDefault();

                if (!string.IsNullOrEmpty(Order3))
                {
                    moveOrdersWithStartEligible.Add(Order3);
                }
            }

            return moveOrdersWithStartEligible;
        }

        private BEMoveDetail GetNextOrderInTrip(BEMoveDetail moveInTrip, List<BEMoveDetail> sortedAssignedList)
        {
            // Uses the same filter as GetNextOrderInOnGoingTrip but returns the move itself, so
            // the caller can check IsPaused; it returns null on an empty list or a null move.
            if (moveInTrip != null && sortedAssignedList.Any())
            {
                return 
                    sortedAssignedList.FindAll(x => !string.IsNullOrEmpty(x.TripNo) && !x.IsOnGoingWithoutPreStart() && x.TripNo.Equals(moveInTrip.TripNo) && x.SequenceNo > moveInTrip.SequenceNo)
                         .OrderBy(x => x.SequenceNo)
                         .Select(o => o).FirstOrDefault();
            }

            return null;
        }

        private List<String> GetOrdersWithStartButtonWithoutOnGoing(List<BEMoveDetail> sortedAssignedList)
        {
            var moveOrdersWithStartEligible = new List<String>();

            // Every move without a trip that is not already ongoing is startable.
            var tripMoveOrdersWithStartEligible = sortedAssignedList
                .FindAll(x => String.IsNullOrEmpty(x.TripNo) && !x.IsOnGoingWithoutPreStart())
                .Select(o => o.ExternalMoveId);

            moveOrdersWithStartEligible.AddRange(tripMoveOrdersWithStartEligible);

            // Adds each trip's head, the lowest sequence that is not ongoing. For standalone M1, T
            // seq 2, T seq 1 and U seq 5, the result is M1, T seq 1, U seq 5.
            var headMoveOrdersWithStartEligible = sortedAssignedList
                .FindAll(x => !String.IsNullOrEmpty(x.TripNo) && !x.IsOnGoingWithoutPreStart())
                .GroupBy(g => g.TripNo)
                .Select(p => p.OrderBy(o => o.SequenceNo).FirstOrDefault())
                .Select(o => o.ExternalMoveId);

            moveOrdersWithStartEligible.AddRange(headMoveOrdersWithStartEligible);

            return moveOrdersWithStartEligible;
        }

        private List<BEMoveDetail> GetPausedMovesInAssigned(List<BEMoveDetail> sortedAssignedList)
        {
            // Paused but not ongoing; this matches the paused section in GroupAssignedMoves.
            var pausedMoves = sortedAssignedList.FindAll(x => x.IsPaused && !x.OnGoing);

            return pausedMoves;
        }

        private List<String> GetOrdersToStartWithPausedStatus(List<BEMoveDetail> pausedMoves, List<BEMoveDetail> sortedAssignedList)
        {
            var moveOrdersWithStartEligible = new List<String>();

            var lastFinishedMove = _readMove.GetLastFinishedMove();
            if (lastFinishedMove != null && !string.IsNullOrEmpty(lastFinishedMove.TripNo))
            {
                BEMoveDetail nextMoveInTrip = GetNextOrderInTrip(lastFinishedMove, sortedAssignedList);
                // If the next move of the last finished trip exists and is not paused, it is the
                // only startable move. If it is paused or missing, the standalone moves and trip
                // heads are used instead.
                if (nextMoveInTrip != null && !nextMoveInTrip.IsPaused)
                {
                    moveOrdersWithStartEligible.Add(nextMoveInTrip.ExternalMoveId);
                }
                else
                {
                    var trips = GetOrdersWithStartButtonWithoutOnGoing(sortedAssignedList);
                    moveOrdersWithStartEligible.AddRange(trips);
                }
            }
            else
            {
                // With no last finished trip move, the standalone moves and trip heads are
                // startable, paused ones included if they pass that filter.
                var trips = GetOrdersWithStartButtonWithoutOnGoing(sortedAssignedList);
                moveOrdersWithStartEligible.AddRange(trips);
            }

            return moveOrdersWithStartEligible;
        }

        /// <summary>
        /// Checks if the move ongoing with the same trip of the assigned is the last assigned move of the trip.
        /// </summary>
        /// <param name="moveOnGoing">Move on going.</param>
        /// <param name="sortedAssignedList">Assigned moves.</param>
        /// <returns></returns>
        private bool IsOnGoingLastMove(BEMoveDetail moveOnGoing, List<BEMoveDetail> sortedAssignedList)
        {
            // True when no later move in the same trip is left. For example, an ongoing move at
            // seq 4 with only seq 1 and 2 remaining in its trip returns true.
            var move = GetNextOrderInOnGoingTrip(moveOnGoing, sortedAssignedList);
            if (move == null || move.Count == 0)
            {
                return true;
            }

            return false;
        }
        #endregion
    }
}
