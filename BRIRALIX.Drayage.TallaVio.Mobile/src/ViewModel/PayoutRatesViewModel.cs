/*
 * Loads the payout rates for one move from a web service task and shows them in a bindable list.
 * Pushing the screen or running RefreshPayoutListCommand calls RefrehPayoutList, which calls
 * RefreshPayoutInfo. That method builds a GetPayoutRates request from shared call data and the
 * fields of DetailGeneral, then runs it through TaskManager. On success it replaces the contents
 * of Rates. Otherwise it shows an alert. DetailGeneral must be set before either path runs,
 * because its fields are read with no null check.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using BRIRALIX.Drayage.TallaVio.Mobile.Domain.Tasks.Payout;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Helpers;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.BackgroundTasks;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.ViewModels;
using BRIRALIX.Drayage.TallaVio.Mobile.Navigation;
using BRIRALIX.Drayage.TallaVio.Mobile.Resources.Strings;
using System.Threading.Tasks;
using BRIRALIX.Drayage.TallaVio.Mobile.Services;

namespace BRIRALIX.Drayage.TallaVio.Mobile.ViewModel
{
    /// <summary>
    /// Payout Rates' view model.
    /// </summary>
    public class PayoutRatesViewModel : CustomViewModelBase
    {
        private readonly WebServiceCallingInfomationProvider _infomationProvider;
        private readonly INavigator _navigator;
        /// <summary>
        /// Created at construction so Clear and Add in RefreshPayoutInfo always act on an existing
        /// collection, unless a binding replaces it through the setter.
        /// </summary>
        private ObservableCollection<BEPayout> _rates = new ObservableCollection<BEPayout>();
        private BEMoveDetail _detailGeneral;

        #region Binding Commands

        public ICommand RefreshPayoutListCommand { get; }

        #endregion

        #region Binding Properties

        public ObservableCollection<BEPayout> Rates
        {
            get { return _rates; }
            set { SetProperty(ref _rates, value); }
        }
        
        public BEMoveDetail DetailGeneral
        {
            get { return _detailGeneral; }
            set { SetProperty(ref _detailGeneral, value); }
        }
        
        #endregion

        #region Constructors

        public PayoutRatesViewModel(WebServiceCallingInfomationProvider infomationProvider, INavigator navigator)
        {
            _infomationProvider = infomationProvider;
            _navigator = navigator;

            // The command and OnPushed use the same refresh path, so a manual refresh and the
            // first load build the same request.
            RefreshPayoutListCommand = CreateCommand(async () =>
            {
                await RefrehPayoutList().ConfigureAwait(false);
            });
        }

        #endregion

        #region Inherit Members

        public override async void OnPushed()
        {
            // Set before the first load starts, so the flag is already on while the rates are
            // being fetched.
            GeofenceTallaVio.isValidScreen = true;
            await RefrehPayoutList();
        }

        public override void OnAppearing()
        {
            base.OnAppearing();
        }

        public override void OnDisappearing()
        {
            base.OnDisappearing();
        }

        #endregion

        #region Private Methods

        private async Task RefrehPayoutList()
        {
            await RefreshPayoutInfo();
        }


        private async Task RefreshPayoutInfo()
        {
            // Disposing the loading scope ends the indicator on every way out, including the early
            // return after the error alert.
            using (StartLoading(AppResources.LoadingMessage))
            {
                _appseeService.RecordScreenAction("REFRESH_PAYOUTINFO_ACTION");

                var definition = new GetPayoutRates();
                // Passed by ref, so the provider can fill or replace the instance. The
                // move-specific fields are written after it.
                _infomationProvider.FillTaskDefinition<GetPayoutRates>(ref definition);
                
                definition.ExternalMoveId = DetailGeneral.ExternalMoveId;
                // Local time as a four-digit year, month and day, a space, then 24-hour time with
                // seconds.
                definition.FormattedDate = DateTime.Now.ToString("yyyyMMdd HH:mm:ss"); ;
                definition.CurrentEvent = DetailGeneral.CurrentEvent;

                var result = await TaskManager.Current.ExecuteTaskAsync<BEPayoutResult>(definition);

                // A missing result or list leaves the rates already shown untouched.
                if (result == null || result.PayoutList == null)
                {
                    await ShowOkAlert(AppResources.title_activity_rates, AppResources.lblErrorSearchingRates);
                    return;
                }
                
                // The fetched rates replace those in the list, so a refresh shows each rate once.
                if (result.IsCorrect && result.PayoutList.Any())
                {
                    Rates.Clear();
                    foreach (var item in result.PayoutList.ToList())
                    {
                        Rates.Add(item);
                    }                                                   
                    // Also raises a property change for Rates, so bindings that watch the property
                    // re-read it as well as the collection events.
                    OnPropertyChanged("Rates");
                }
                else
                {
                    // A valid reply with no rates also comes here. The message text depends on
                    // whether the stored user is an RO user.
                    userData = _userRepository.FindByKey("UserName");
                    var messageText = userData.IsROUser ? AppResources.ro_lblRatesNotFound : AppResources.lblRatesNotFound;
                    await ShowOkAlert(AppResources.title_activity_rates, messageText);
                }
            }
        }

        #endregion
    }
}
