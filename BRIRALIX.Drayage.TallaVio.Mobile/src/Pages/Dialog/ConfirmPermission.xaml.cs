/*
 * Confirmation page with a localized title and no navigation bar, which records its screen name
 * with an analytics service whenever it appears.
 */
using Xamarin.Forms;
using BRIRALIX.Drayage.TallaVio.Mobile.Resources.Strings;
using BRIRALIX.Drayage.TallaVio.Mobile.Pages.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.AppseeService;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Pages.Dialog
{
    public partial class ConfirmPermission : ContentPage, IPersistentView
    {
        public ConfirmPermission()
        {
            InitializeComponent();
            Title = AppResources.dialog_permissions_1;
            // Has an effect only when the page is shown inside a NavigationPage.
            NavigationPage.SetHasNavigationBar(this, false);
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Runs on every appearance, not just the first.
            DependencyService.Get<IAppseeService>().RecordScreenName("CONFIRM_PERMISSION_PAGE");
        }
    }
}
