/*
 * Xamarin.Forms page that builds its generated layout, sets a fixed screen name and a localized
 * title, and leaves appearing behavior to its base page.
 */
using Xamarin.Forms;
using BRIRALIX.Drayage.TallaVio.Mobile.Pages.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Resources.Strings;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Pages
{
    public partial class SummaryRoute : NavigatingPage, IPersistentView
    {
        public SummaryRoute()
        {
            InitializeComponent();
            // ScreenName is not declared in this class, so it comes from NavigatingPage or
            // IPersistentView.
            ScreenName = "SUMMARY_ROUTE_PAGE";
            Title = AppResources.act_route_move_details_title;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
        }
    }
}
