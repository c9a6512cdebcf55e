/*
 * Code-behind for a Xamarin.Forms page that builds its XAML-compiled layout, then sets a fixed
 * screen name and a localized title.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using BRIRALIX.Drayage.TallaVio.Mobile.Pages.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Resources.Strings;
using BRIRALIX.Drayage.TallaVio.Mobile.ViewModel;
using BRIRALIX.Drayage.TallaVio.Mobile.Helpers.Converter;
using BRIRALIX.Drayage.TallaVio.Mobile.Services;
using BRIRALIX.Drayage.TallaVio.Mobile.Helpers;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SelectRoute : NavigatingPage, IPersistentView
    {
        public SelectRoute()
        {
            // Runs before the assignments below so the XAML-defined content exists first.
            InitializeComponent();
            ScreenName = "SELECT_ROUTE_PAGE";
            Title = AppResources.act_route_move_title;     
        }

        protected override void OnAppearing()
        {
            // Only calls the base method, so appearing behaves as in NavigatingPage.
            base.OnAppearing();
        }
    }
}
