using System;
using System.Windows.Input;

using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.ViewModels;
using BRIRALIX.Drayage.TallaVio.Mobile.Navigation;
using BRIRALIX.Drayage.TallaVio.Mobile.Services;

namespace BRIRALIX.Drayage.TallaVio.Mobile.ViewModel.Obsalia
{
    public class SummaryRouteViewModel : CustomViewModelBase
    {
        public readonly INavigator _navigator;
        private BERoute _beRouteItem;
        private bool _routeAccepted;
        
        public SummaryRouteViewModel(INavigator navigator)
        {
            this._navigator = navigator;
        }

        /// <summary>
        /// Accepting runs the accept callback and then drops this page, and leaving the page also
        /// fires OnDisappearing, which skips the deny callback once the route is accepted.
        /// </summary>
        public ICommand SetRouteItem => CreateCommand(() =>
        {
            _routeAccepted = true;
            RouteAcceptedAction.Invoke();
	        _navigator.RemoveLastPageFromStack();
        });

        public override void OnPushed()
        {
            //Bloque Geofence
            GeofenceTallaVio.isValidScreen = false;
            base.OnPushed();
        }
        
        public override void OnAppearing()
        {
            base.OnAppearing();
        }

        /// <summary>
        /// Leaving the page without accepting the route counts as a rejection. RouteDeniedAction must be set
        /// before the page closes or Invoke throws.
        /// </summary>
        public override void OnDisappearing()
        {
            if (!_routeAccepted)
                RouteDeniedAction.Invoke();
            base.OnDisappearing();
        }

        public Action RouteAcceptedAction { get; set; }
        public Action RouteDeniedAction { get; set; }
        
        public BERoute BERouteItem
        {
            get { return _beRouteItem; }
            set { SetProperty(ref _beRouteItem, value); }
        }
    }
} 
