/*
 * A terms-acceptance page that takes its title from resources, consumes hardware back presses, and
 * reports its screen name each time it appears.
 */
using Xamarin.Forms;
using BRIRALIX.Drayage.TallaVio.Mobile.Pages.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.AppseeService;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Pages.Dialog
{
    public partial class AcceptTerms : ContentPage, IPersistentView
	{
        public AcceptTerms ()
        {
            InitializeComponent();
            Title = Mobile.Resources.Strings.AppResources.dialog_confirm_1;
            NavigationPage.SetHasBackButton(this, true);
        }

        protected override bool OnBackButtonPressed()
        {
            // Returning true marks the hardware back press as handled, so it does not pop this
            // page.
            return true;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            DependencyService.Get<IAppseeService>(DependencyFetchTarget.GlobalInstance).RecordScreenName("ACCEPT_TERMS_PAGE");
        }
    }
}
