/*
 * Shows the planned moves (the "P" list) grouped by calendar day, and lets the user open one,
 * accept or reject the planned moves, or refresh them from the server. When the page is pushed, it
 * builds a single refresh toolbar item and broadcasts it through MessagingCenter. Each time the
 * page appears, it loads the user, rebuilds the list and hooks TaskManager refresh events, which
 * reach UpdateUI. ShowPlannedMoves is the shared rebuild path: read, sort, set the date-visibility
 * flags, record whether an ongoing move exists, set the count, then regroup.
 */
using System.Collections.Generic;
using System.Windows.Input;
using System.Linq;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.ViewModels;
using BRIRALIX.Drayage.TallaVio.Mobile.Navigation;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Move;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.AppseeService;
using TELDEVIA.Xamarin.Forms.Persistence.Storage;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Persistence.Session.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Persistence.NoSQL.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Helpers;
using BRIRALIX.Drayage.TallaVio.Mobile.Domain.Tasks.MoveDetail;
using BRIRALIX.Drayage.TallaVio.Mobile.Resources.Strings;
using System;
using BRIRALIX.Drayage.TallaVio.Mobile.Domain.Services.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.BackgroundTasks;
using BRIRALIX.Drayage.TallaVio.Mobile.Domain.LocalServices;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Message;

using Xamarin.Forms;
using BRIRALIX.Drayage.TallaVio.Mobile.ViewModels;
using System.Collections.ObjectModel;
using BRIRALIX.Drayage.TallaVio.Mobile.Services;
using BRIRALIX.Drayage.TallaVio.Mobile.Common;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Infrastructure;

namespace BRIRALIX.Drayage.TallaVio.Mobile.ViewModel.Move
{
	public class PlannedMoveViewModel : RefreshMovesViewModel
	{
		#region  Object instantiation
		private readonly INavigator _navigator;

		/// <summary>
		/// Kept alongside the base class copy of the same argument so this class can call it
		/// directly.
		/// </summary>
		private readonly IPersistentStorageManager _persistentStorageManagerLocal;
		private readonly IPlannedMovesAction _plannedMovesActionLocal;
		private readonly IReadMove _readMove;
		private readonly ISessionRepository<bool> _sessionConnection;
        private IList<ToolItems> _lstTools;
		#endregion

		#region Constructor
		public PlannedMoveViewModel(INavigator navigator,
			IReadMove readMove, ISessionRepository<bool> sessionConnection,
			IPersistentStorageManager persistentStorageManager, IUserRepository userRepository, IAppseeService appseeService,
			IWebServiceCallingInfomationProvider webServiceCallingInfomationProvider, IPlannedMovesAction plannedMovesAction)
            : base(webServiceCallingInfomationProvider, plannedMovesAction, persistentStorageManager, userRepository)
		{
			_navigator = navigator;
			_readMove = readMove;
			_sessionConnection = sessionConnection;
			_persistentStorageManagerLocal = persistentStorageManager;
			_plannedMovesActionLocal = plannedMovesAction;
		}


		public override void OnPushed()
		{
			// LstToolItems returns an already completed task, so this async void call sends the
			// toolbar message before base.OnPushed runs.
			UpdateMenuOptions();
			base.OnPushed();
		}

		public override void OnAppearing()
		{
			// Must run before ShowPlannedMoves, which reads IsROUser from this user for every
			// move.
			CustomViewModelBase.userData = _userRepository.FindByKey("UserName");


			GeofenceTallaVio.isValidScreen = false;
			ShowPlannedMoves();
			// Added on every appearance and removed in OnDisappearing, so there is only one
			// handler while the page is visible.
			TaskManager.Current.RefreshMove += Current_RefreshMove;
			base.OnAppearing();
		}

		protected override void UpdateUI()
		{
			// The rebuild replaces bound collections, so it is marshalled to the UI thread
			// whatever thread raised the refresh.
			Xamarin.Forms.Device.BeginInvokeOnMainThread(() =>
			{
				_logger.LogInfo("PlannedMoves :: UpdateUI");
				ShowPlannedMoves();
			});
		}

		public override void OnDisappearing()
		{
			TaskManager.Current.RefreshMove -= Current_RefreshMove;
			MessagingCenter.Unsubscribe<TickedMessage, IList<ToolItems>>(this, "Send3");
		}
		#endregion

		#region Property
		private IList<BEMoveDetail> _plannedMoves;

        private ObservableCollection<GroupPlannedList> _groupedItems;
        #endregion

        #region Commands

		public ICommand SetCurrentMove
		{
			get
			{
                // The tapped move is handed to the detail view model through the initializer
                // before that page is shown.
                return CreateCommand<BEMoveDetail>(async (detail) =>
				{
					_appseeService.RecordScreenAction(detail.MoveId + ":SET_CURRENT_MOVE_PLANNED_ACTION");
					await _navigator.PushAsync<MoveDetailViewModel>(vm =>
					{
						vm.DetailGeneral = detail;
					});
				}
                );
			}
		}


		public ICommand AcceptCommand
		{
			get
			{
				return CreateCommand((async () =>
				{
					await ExecutePlannedAction(AppResources.confirmAcceptOrder, AcceptRejectOperation.Accept);
				}));
            }
		}

		public ICommand RejectCommand
		{
			get
			{
				return CreateCommand((async () =>
				{

					await ExecutePlannedAction(AppResources.lblConfirmDecline, AcceptRejectOperation.Reject);
				}));
            }
		}


		public ICommand RefreshCommand
		{
			get
			{
				return CreateCommand(() =>
				{
					GoToRefreshMoves();
				});
			}
		}
		#endregion

        #region Methods
		private void ShowPlannedMoves()
		{
            // The count is read through the same "P" key at the end of this method, from the read
            // service rather than from PlannedMoves.Count.
            IEnumerable<BEMoveDetail> list = _readMove.GetMoveList("P");
			PlannedMoves = SortMoveList(list);

			foreach (var move in PlannedMoves)
			{
				// Exactly one of the two dates is shown. RO users see the RO date and all other
				// users see the TRK date.
				move.IsRODateVisible = CustomViewModelBase.userData.IsROUser;
				move.IsTRKDateVisible = !CustomViewModelBase.userData.IsROUser;
			}

            var currentMove = _readMove.GetOnGoingMove();
            // OnGoingExists is overwritten on every rebuild, so the stored flag follows the latest
            // read.
            if (currentMove != null)
			{
				_persistentStorageManagerLocal.AddValue<bool>("OnGoingExists", true);
			}
			else
			{
				_persistentStorageManagerLocal.AddValue<bool>("OnGoingExists", false);
			}
			QuantityMoves = $"{_readMove.GetMoveListQuantity("P")}";
			GroupPlannedMoves();
			OnPropertyChanged(nameof(LastUpdated));
		}

		/// <summary>
		/// Does nothing if the user answers no. Otherwise the loading indicator stays up until the
		/// using block ends, covering both the server call and the result handling.
		/// </summary>
		private async System.Threading.Tasks.Task ExecutePlannedAction( string message, AcceptRejectOperation operation)
        {
            bool isSessionExpired;

            if (await ShowYesNoAlert(AppResources.act_main_menu_planned_move,message))
            {
                
                using (StartLoading(AppResources.LoadingMessage))
                {

					_appseeService.RecordScreenAction(message + ": EXECUTE_PLANNED_MOVE_ACTION");
					var result = await _plannedMovesActionLocal.SendAcceptReject(operation);

                    isSessionExpired = false;

                    // On session expiry, auto-login is triggered. The flag then stops the success
                    // action from popping the page, although the list is still saved.
                    if (SessionHelper.SessionExpiryValidator(result))
                    {
                        isSessionExpired = true;

                        Logger.Current.LogInfo("AutoLogin from PlannedMoveViewModel");
                        HandleSessionExpiry(true);
                    }

                    HandleResult(result,
                        action: () =>
                        {
                            // For example, after an accept succeeds with a live session, the
                            // accepted state is saved locally and the user is taken back one page.
                            _plannedMovesActionLocal.SaveList(operation);
                            if (!isSessionExpired)
                                _navigator.RemoveLastPageFromStack();
                        },
                        errorData: () =>
                        {
                        });
                }
            }
        }

       private async void UpdateMenuOptions()
       {
           var service = new ToolBarItemService();
           LstTools = await LstToolItems();
           MessagingCenter.Send<TickedMessage, IList<ToolItems>>(new TickedMessage(), "Send3", LstTools);
       }
		private async void GoToRefreshMoves()
		{
			// The server refresh is awaited before the local list is rebuilt, so the rebuild sees
			// the refreshed data.
			await RefreshMoves();
			ShowPlannedMoves();
		}

		void GroupPlannedMoves()
		{
			// A new collection is built each time so that SetProperty sees a different reference
			// and raises the change.
			GroupedItems = new ObservableCollection<GroupPlannedList>();

			// Only the date part is compared, so moves at different times of one day share a
			// group. Groups follow the order in which each day first appears in the sorted list.
			// For example, two moves on one day followed by one on the next give two groups, of
			// two moves and one move.
			var uniqueDays = PlannedMoves.Select(o => o.GroupHeaderDate.Date).Distinct();
			_logger.LogInfo($"listOfDates --> {uniqueDays}");
			foreach (var theDate in uniqueDays)
			{
				var group = new GroupPlannedList();
                var listRemain = PlannedMoves.Where(x => x.GroupHeaderDate.Date.Equals(theDate.Date));
				_logger.LogInfo($"listRemain --> {uniqueDays}");
				group.AddRange(listRemain);
				// The heading is the day formatted by MoveHelper and upper-cased.
				group.Heading = MoveHelper.FormattedDate(theDate.Date).ToUpper();
				GroupedItems.Add(group);
			}
		}

		/// <summary>
		/// The item name "RefreshCommand" matches the command property exposed by this view model.
		/// </summary>
		public async System.Threading.Tasks.Task<List<ToolItems>> LstToolItems()
		{
			List<ToolItems> lstItems = new List<ToolItems>();

			lstItems.Add(new ToolItems("RefreshCommand", AppResources.menu_refresh_moves));

			return await System.Threading.Tasks.Task.FromResult(lstItems);
		}

		#endregion
		#region Binding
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

		private string _quantityMoves;

		public string QuantityMoves
		{
			get
			{
				return _quantityMoves;
			}
			set
			{
				SetProperty(ref _quantityMoves, value);
			}
		}


		public IList<BEMoveDetail> PlannedMoves
		{
			get
			{
				return _plannedMoves;
			}
			set
			{
				SetProperty(ref _plannedMoves, value);
			}
		}

        public ObservableCollection<GroupPlannedList> GroupedItems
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

        #endregion
    }
  
    /// <summary>
    /// The group is itself the list of moves for one day, with Heading set by GroupPlannedMoves.
    /// BEMoves returns this same instance, so a binding can reach the items through a property.
    /// </summary>
    public class GroupPlannedList : List<BEMoveDetail>
    {
        public string Heading { get; set; }

        public List<BEMoveDetail> BEMoves
        {
            get
            {
                return this;
            }
        }
    }
}
