using Xamarin.Forms.Maps;
using BRIRALIX.Drayage.TallaVio.Mobile.Pages.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.ViewModel.Obsalia;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Pages
{
    /// <summary>
    /// The map of the route chosen for a move: the route's pins, and its lines once the view model
    /// reports the route loaded.
    /// </summary>
    public partial class RouteMoveDetails : NavigatingPage, IPersistentView
    {
        public RouteMoveDetailsViewModel vm => BindingContext as RouteMoveDetailsViewModel;

        public RouteMoveDetails()
        {
            InitializeComponent();
            ScreenName = "ROUTEMOVEDETAILS_PAGE";
        }

        private void Current_MapInitCompleted(string message)
        {
            map.MoveToRegion(vm.UserRegion);
            map.MapElements.Clear();
            if (vm.PolyLine == null)
            {
                return;
            }
            foreach (Polyline line in vm.PolyLine)
            {
                map.MapElements.Add(line);
            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // MapInit is static, so the handler is removed again when the page goes away.
            RouteMoveDetailsViewModel.MapInit += Current_MapInitCompleted;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            RouteMoveDetailsViewModel.MapInit -= Current_MapInitCompleted;
        }
    }
}
