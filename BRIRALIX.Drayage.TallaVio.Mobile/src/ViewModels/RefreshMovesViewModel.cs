/*
 * Refreshes the user's moves from a web service and orders move lists for display. RefreshMoves
 * fills an OrderMove task through the calling-information provider and runs it through TaskManager
 * while a loading indicator is shown. It then reacts to the numeric result code with an alert, a
 * stored refresh record, or session-expiry handling. The user record loaded in the constructor and
 * again on every appearance decides which ordering OrderCriteria applies.
 */
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.ViewModels;
using BRIRALIX.Drayage.TallaVio.Mobile.Helpers;
using BRIRALIX.Drayage.TallaVio.Mobile.Resources.Strings;
using BRIRALIX.Drayage.TallaVio.Mobile.Domain.Services.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Domain.Tasks.OrderMoves;
using BRIRALIX.Drayage.TallaVio.Mobile.Domain.Tasks.MoveDetail;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.BackgroundTasks;
using TELDEVIA.Xamarin.Forms.Persistence.Storage;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Persistence.NoSQL.Abstract;
using System.Threading.Tasks;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using System.Collections.Generic;
using System;
using System.Linq;

namespace BRIRALIX.Drayage.TallaVio.Mobile.ViewModels
{
    public class RefreshMovesViewModel : CustomViewModelBase
    {
        public RefreshMovesViewModel(IWebServiceCallingInfomationProvider webServiceCallingInfomationProvider,
                                     IPlannedMovesAction plannedMovesAction, IPersistentStorageManager persistentStorageManager,             
                                     IUserRepository userRepository)
        {
            _webServiceCallingInfomationProvider = webServiceCallingInfomationProvider;
            _plannedMovesAction                  = plannedMovesAction;
            _persistentStorageManager            = persistentStorageManager;
            _userRepository                      = userRepository;
            userData                             = _userRepository.FindByKey("UserName");
        }


        public override void OnAppearing()
        {
            base.OnAppearing();
            // Reloaded on each appearance, so the ordering rule in OrderCriteria follows the
            // currently stored user rather than the one present at construction.
            userData = _userRepository.FindByKey("UserName");
        }


        #region Properties


        public string LastUpdated
        {
            get
            {
                var lastUpdatedDate = _persistentStorageManager.ReadValue<string>("LastUpdate");
                // Without a stored value the current time is shown instead, formatted for example
                // as "Mar 05, 14:30", with the month name depending on culture.
                var lastUpdatedString = !string.IsNullOrEmpty(lastUpdatedDate) ? lastUpdatedDate : DateTime.Now.ToString("MMM dd, HH:mm");
                // Both branches yield a non-empty string, so Substring(0, 1) cannot run past the
                // end.
                return lastUpdatedString.Substring(0, 1).ToUpper() + lastUpdatedString.Substring(1); // To ensure the month is capitalized.
            }
        }

        #endregion



        #region Task


        protected async Task RefreshMoves()
        {
            var result = new BEResult { Result = 99, ResultMessage = "" };

            // The loading indicator is disposed when this block ends, so every alert below appears
            // after loading has finished.
            using (StartLoading(AppResources.refreshing_moves))
            {
                _appseeService.RecordScreenAction("REFRESH_MOVE_ACTION");
                var taskDefinition = new OrderMove();
                // Passed by ref so the provider can fill the definition or replace the instance
                // before it is executed.
                _webServiceCallingInfomationProvider.FillTaskDefinition(ref taskDefinition);
                result = await TaskManager.Current.ExecuteTaskAsync<BEResult>(taskDefinition);
            }

            // Read after the task completes, so any value written during the call is reflected.
            var isSessionExpired = _persistentStorageManager.ReadValue<bool>("SESSION_EXPIRATION_KEY");

            // Code 0 means success and 1 a connection error. Code 99 leads to auto-login when the
            // session expired and a connection alert otherwise. Any other code produces no
            // feedback.
            switch (result.Result)
            {
                case 0:
                    // Raising the change makes bindings re-read LastUpdated from storage.
                    OnPropertyChanged("LastUpdated");
                    _plannedMovesAction.StoreAcceptReject(AcceptRejectOperation.Refresh); 
                    await ShowOkAlert(AppResources.titleInfo, AppResources.dataUpdatedMessage);
                    break;
                case 1:
                    await ShowOkAlert(AppResources.error, AppResources.dialog_connection_message_error);
                    break;
                case 99:
                    if (isSessionExpired)
                    {
                        Infrastructure.Infrastructure.Logger.Current.LogInfo("AutoLogin from RefreshMovesVM");
                        HandleSessionExpiry(true);
                    }
                    else
                    {
                        await ShowOkAlert(AppResources.error, AppResources.dialog_connection_message_error);
                    }
                    break;
            }
        }
        #endregion

        #region Ordering list


        /// <summary>
        /// Builds three groups and concatenates them in order. The first holds ongoing moves that
        /// pass IsOnGoingWithoutPreStart. The second holds paused moves that are not ongoing. The
        /// third holds unpaused moves that are either not ongoing or ongoing at StartStepNoJob.
        /// Each group is sorted separately by OrderCriteria.
        /// </summary>
        public List<BEMoveDetail> SortMoveList(IEnumerable<BEMoveDetail> moveList)
        {
            var moveListCriteria1 = OrderCriteria(moveList.Where(x => x.IsOnGoingWithoutPreStart()).OrderByDescending(x => x.OnGoing));
            var moveListCriteria2 = OrderCriteria(moveList.Where(x => x.IsPaused && !x.OnGoing));
            var moveListCriteria3 = OrderCriteria(moveList.Where(x => !x.IsPaused && (!x.OnGoing || (x.OnGoing && x.StatusEventOA == (int)BEOrderAssignEvent.StartStepNoJob))));

            return moveListCriteria1.Concat(moveListCriteria2).Concat(moveListCriteria3).ToList();
        }

        private List<BEMoveDetail> OrderCriteria(IEnumerable<BEMoveDetail> moveList)
        {
            if (userData.IsROUser)
            {
                // RO users ignore ETA and appointment: moves sort by tour day with its time
                // discarded, then by SequenceNo.
                return moveList.OrderBy(x => x.TourDate().Date).ThenBy(x => x.SequenceNo).ToList();
            }

            // DateTime.MaxValue marks a missing date. Moves with an ETA come first, then moves
            // with only an appointment, then moves with neither. For example, A with an ETA, B
            // with an appointment only and C with no dates sort as A, B, C.
            var model1 = moveList.Where(x => x.EtaDate() != DateTime.MaxValue);
            var model2 = moveList.Where(x => x.EtaDate() == DateTime.MaxValue && x.AppointmentDate() != DateTime.MaxValue);
            var model3 = moveList.Where(x => x.EtaDate() == DateTime.MaxValue && x.AppointmentDate() == DateTime.MaxValue);

            // Within each bucket ExternalMoveId breaks ties. Appointment-only moves are compared
            // by appointment date first and then by appointment begin.
            return model1.OrderBy(x => x.EtaDate())
                         .ThenBy(x => x.ExternalMoveId)
                         .Concat(
                                 model2.OrderBy(x => x.AppointmentDate())
                                       .ThenBy(x => x.AppointmentDateBegin())
                                       .ThenBy(x => x.ExternalMoveId)
                         )
                         .Concat(
                                 model3.OrderBy(x => x.ExternalMoveId)
                         )
                         .ToList();
        }
        #endregion
    }
}
