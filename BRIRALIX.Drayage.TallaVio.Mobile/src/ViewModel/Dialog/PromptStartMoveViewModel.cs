/*
 * Shows a popup that lists the assigned moves that may start now, and lets the driver either start
 * one of them or snooze the prompt. OnPushed sets the popup flags and runs PopulateData on a
 * background task. PopulateData narrows the sorted move list to the moves the base class reports
 * as start-eligible, then posts them to WorkOrderList on the main thread. Starting goes through
 * the inherited StartTheMove and, on success, calls ActionDone and closes the popup; snoozing
 * records the time and closes it. Snoozing and a successful start both reset the flags that
 * OnPushed set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using TELDEVIA.Xamarin.Forms.Persistence.Storage;
using BRIRALIX.Drayage.TallaVio.Mobile.Common.Util;
using BRIRALIX.Drayage.TallaVio.Mobile.Domain.Services.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Helpers;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.AppseeService;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Move;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Persistence.NoSQL.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Persistence.Session.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Navigation;
using BRIRALIX.Drayage.TallaVio.Mobile.Resources.Strings;
using BRIRALIX.Drayage.TallaVio.Mobile.Services;

namespace BRIRALIX.Drayage.TallaVio.Mobile.ViewModel.Dialog
{
    public class PromptStartMoveViewModel : AssignedMovesViewModel
    {
        /// <summary>
        /// Each eligible move adds this many units to the list height, and PopulateData adds 10 on
        /// top.
        /// </summary>
        const int WO_LIST_VIEW_CELL_HEIGHT = 60;

        /// <summary>
        /// Callback run after a successful start and before the popup is popped; the caller must
        /// set it before a start is triggered, because it is called directly.
        /// </summary>
        public Action ActionDone { get; set; }

        string _title;
        string _errorMessage;
        bool _isError = false;
        int _lstWOHeight = 0;

        ObservableRangeCollection<BEMoveDetail> _workOrders = new ObservableRangeCollection<BEMoveDetail>();

        public PromptStartMoveViewModel(INavigator navigator
            , IReadMove readMove
            , IPersistentStorageManager persistentStorageManager
            , ISessionRepository<bool> sessionConnection
            , IUserRepository userRepository
            , IAppseeService appseeService
            , IPlannedMovesAction plannedMovesAction
            , IWebServiceCallingInfomationProvider webServiceCallingInfomationProvider
            , IGpsRepository gpsRepository) : base(navigator, readMove, sessionConnection, persistentStorageManager, userRepository, appseeService, plannedMovesAction, webServiceCallingInfomationProvider, gpsRepository)
        {
            // These fields are declared in the base class; they are set again here from the same
            // arguments already passed to the base constructor.
            _navigator = navigator;
            _readMove = readMove;
            _persistentStorageManager = persistentStorageManager;
        }

        #region Commands

        public ICommand PromptStartSnoozeCommand
        {
            get
            {
                // A new command object is built on every read of the property.
                return CreateCommand(() =>
               {
                   PromptStartSnoozeAction();
               });
            }
        }

        public ICommand OnStartWorkOrderButton
        {
            get
            {
                // The command parameter is the move row that was tapped.
                return CreateCommand<BEMoveDetail>(detail =>
                {
                    OnStartWorkOrderAction(detail);
                });
            }
        }

        #endregion

        #region Custom Actions

        public override void OnPushed()
        {
            base.OnPushed();

            // Marks the screen as not valid for the geofence logic and the popup as open; snoozing
            // or a successful start sets both back.
            GeofenceTallaVio.isValidScreen = false;
		    MoveHelper.IsPopupOpen = true;

            IsError = false;
            ErrorMessage = string.Empty;
            Title = AppResources.prompt_start_title;
            TitleDescription = AppResources.prompt_start_description;

            // Loading runs off the UI thread, and the using block keeps the loading state active
            // until PopulateData returns.
            Task.Run(() => 
            {
                using (StartLoading(AppResources.LoadingMessage))
                {
                    PopulateData();
                }
            });         
        }

        /// <summary>
        /// Fetches the move list with the filter "A", sorts it, asks the base class which
        /// ExternalMoveIds may start, and keeps only those moves. Because this runs inside
        /// Task.Run, the bound collection is changed only inside BeginInvokeOnMainThread.
        /// </summary>
        void PopulateData()
        {
            _logger.LogInfo("**Get moves that are eligible to START**");
            var allAssignedMoves = _readMove.GetMoveList("A");

            var allMoves = SortMoveList(allAssignedMoves);
            _logger.LogInfo("Sorted Assigned List = " + string.Join(",", allMoves.Select(x => x.ExternalMoveId)));

            var canStartList = GetOrdersWithStartEligible(allMoves);
            _logger.LogInfo("Start Eligible List = " + string.Join(",", canStartList));

            // FindAll keeps the order from SortMoveList and drops any move whose id is not in
            // canStartList; if no move is eligible, the popup shows an empty list.
            var eligibleMoves = allMoves.ToList().FindAll(m => canStartList.Contains(m.ExternalMoveId));
            global::Xamarin.Forms.Device.BeginInvokeOnMainThread(() =>
            {
                WorkOrderList.Clear();
                WorkOrderList.AddRange(eligibleMoves);
                OnPropertyChanged(nameof(WorkOrderList));

                // The height fits every row: 3 moves give 3 * 60 + 10 = 190, and no moves give 10.
                LstWOHeight = (WorkOrderList.Count * WO_LIST_VIEW_CELL_HEIGHT) +10;
            });
        }

        void PromptStartSnoozeAction()
        {
            // The pop is not awaited, so the flags below are reset as soon as it starts.
            _persistentStorageManager.AddValue<DateTime>("LAST SNOOZE TIME", DateTime.Now);
            _navigator.PopPopUpPageAsync();

            GeofenceTallaVio.isValidScreen = true;
	        MoveHelper.IsPopupOpen = false;
        }
        /// <summary>
        /// Stops a second tap from starting another move while a start is still being awaited.
        /// </summary>
        bool IsStartActionInProgress { get; set; }
        async void OnStartWorkOrderAction(BEMoveDetail bEMove)
        {
            // This log line comes before the guard, so repeat taps that are ignored are logged as
            // well.
            _logger.LogInfo($"Starting {bEMove.ExternalMoveId}");
            if (IsStartActionInProgress)
            {
                return;
            }
            IsStartActionInProgress = true;

            using (StartLoading(AppResources.ws_start_progress_title))
            {
                var result = await StartTheMove(bEMove, true);
                // Result codes 12 and 1 end the action here: the popup stays open, ActionDone is
                // not called, and the popup flags stay as set.
                if (result.Result.Equals(12) || result.Result.Equals(1))
                {
                    IsStartActionInProgress = false;
                    return;
                }
                ActionDone();
            }

            // Reached only after ActionDone has run; it closes the popup and undoes the flags set
            // in OnPushed.
            IsStartActionInProgress = false;
            _navigator.PopPopUpPageAsync();
            GeofenceTallaVio.isValidScreen = true;
		    MoveHelper.IsPopupOpen = false;
        }

        #endregion

        #region Control Actions

        public string Title
        {
            get { return _title; }
            set { SetProperty(ref _title, value); }
        }

        public string ErrorMessage
        {
            get { return _errorMessage; }
            set { SetProperty(ref _errorMessage, value); }
        }

        public bool IsError
        {
            get { return _isError; }
            set { SetProperty(ref _isError, value); }
        }

        public ObservableRangeCollection<BEMoveDetail> WorkOrderList
        {
            get { return _workOrders; }
            set { SetProperty(ref _workOrders, value); }
        }

        public int LstWOHeight
        {
            get { return _lstWOHeight; }
            // The bound list height, computed in PopulateData from the row count.
            set { SetProperty(ref _lstWOHeight, value); }
        }

        #endregion
    }
}
