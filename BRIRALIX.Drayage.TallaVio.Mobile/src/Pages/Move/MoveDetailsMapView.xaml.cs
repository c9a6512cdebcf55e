/*
 * Centres the map on the user's region and outlines the view model's positions as a filled polygon
 * once the view model raises its static MapInit event. The handler is attached while the page is
 * showing and detached when it goes away.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Maps;
using BRIRALIX.Drayage.TallaVio.Mobile.Pages.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.ViewModel.Move;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Pages.Move
{
    public partial class MoveDetailsMapView : NavigatingPage, IPersistentView
    {
        /// <summary>
        /// Null when BindingContext is not a MoveDetailMapViewModel; the map handler reads it
        /// without checking.
        /// </summary>
        public MoveDetailMapViewModel vm => BindingContext as MoveDetailMapViewModel;
        public MoveDetailsMapView()
        {
            InitializeComponent();
            ScreenName = "MOVEDETAILSMAP_PAGE";
        }

        private void Current_MapInitCompleted(string message)
        {
            map.MoveToRegion(vm.UserRegion);
            // A null list or a single point draws no shape, so only the region move happens.
            if (vm.Positions == null || vm.Positions.Count < 2)
            {
                return;
            }
            var pathToTraverse = new Polygon()
            {
                StrokeWidth = 10,
                StrokeColor = Color.FromHex("#FF6347"),
                FillColor = Color.FromHex("#64FF6347"),
            };
            pathToTraverse.Geopath.Clear();
            for (var i = 0; i < vm.Positions.Count; i++)
            {
                pathToTraverse.Geopath.Insert(i, vm.Positions[i]);
            }
            map.MapElements.Add(pathToTraverse);
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // MapInit is static, so each subscription here needs the matching removal in
            // OnDisappearing, or the event would keep this page alive and redraw it.
            MoveDetailMapViewModel.MapInit += Current_MapInitCompleted;
        }
        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            MoveDetailMapViewModel.MapInit -= Current_MapInitCompleted;
        }
    }
}
