/*
 * Sets up a page with a settings icon and back button, records its screen name on every
 * appearance, and routes toolbar taps by each item's ClassId to an alert or another page.
 */
using BRIRALIX.Drayage.TallaVio.Mobile.Pages.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.AppseeService;
using System;
using BRIRALIX.Drayage.TallaVio.Mobile.Resources.Strings;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Pages
{
    public partial class PlannedMoves : ContentPage, IPersistentView
    {
        public PlannedMoves()
        {
            InitializeComponent();
            ToolbarItem tbiSettings = new ToolbarItem { Icon = "ic_logo.png", Name = "Settings" };

            ToolbarItems.Add(tbiSettings);
            Title = "Test Page";
            NavigationPage.SetHasBackButton(this, true);
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // The service is resolved through DependencyService each time the page appears, so the
            // screen name is recorded on every return to this page.
            DependencyService.Get<IAppseeService>().RecordScreenName("PLANNED_MOVES_PAGE");
        }

        private async void OnClick(object sender, EventArgs e)
        {
            var item = (ToolbarItem)sender;
            // ClassId is matched exactly; any other value, including null, reaches the default
            // case and does nothing.
            switch (item.ClassId)
            {
                case "tbiAcceptAllMoves":
                    // The alert's answer is not read, so OK and Cancel both just close it.
                    await DisplayAlert(AppResources.lblConfirmation, AppResources.confirmAcceptOrder, AppResources.lblOK, AppResources.lblCancel);
                    break;
                case "tbiDeclineAllMoves":
                    await Navigation.PushAsync(new OrderDeclination());
                    break;
                case "tbiRefreshMoves":
                    await Navigation.PushAsync(new MainMenu());
                    break;
                default:
                    break;

            }
        }
    }
}
