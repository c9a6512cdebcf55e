/*
 * Shows the payout rates screen from its XAML layout with a localized title, and reports a fixed
 * screen name through a platform service each time the page is shown.
 */
using Xamarin.Forms;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.AppseeService;
using BRIRALIX.Drayage.TallaVio.Mobile.Pages.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Resources.Strings;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Pages
{
    /// <summary>
    ///     Represents the payout rates page.
    /// </summary>
    public partial class PayoutRates : ContentPage, IPersistentView
    {
        /// <summary>
        ///     Initialization of PayoutRates
        /// </summary>
        public PayoutRates()
        {
            // Builds the controls declared in the XAML, so it has to run before anything touches
            // them.
            InitializeComponent();
            Title = AppResources.title_activity_rates;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Runs on every appearance, so returning to this page records the name again.
            DependencyService.Get<IAppseeService>().RecordScreenName("PAYOUTRATES_PAGE");
        }

    }
}
