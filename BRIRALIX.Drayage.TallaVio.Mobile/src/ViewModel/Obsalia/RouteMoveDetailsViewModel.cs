/*
 * Draws a stored route on a map. OnPushed finds the route whose id matches
 * DetailGeneral.IdRouteMoveSelected, builds one black polyline through its points, drops pins on
 * the first and last point, and centers UserRegion on the points' bounding box. The map-bound
 * collections are changed on the main thread, and then the static MapInit event fires.
 * DetailGeneral must be set before the screen is pushed, since OnPushed dereferences it. On iOS,
 * leaving the screen drops PolyLine, and the next load creates a new one.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.Constant;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Persistence.NoSQL.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.ViewModels;
using BRIRALIX.Drayage.TallaVio.Mobile.Helpers;
using BRIRALIX.Drayage.TallaVio.Mobile.Navigation;
using BRIRALIX.Drayage.TallaVio.Mobile.Services;
using BRIRALIX.Drayage.TallaVio.Mobile.Resources.Strings;
using Plugin.Geolocator;
using Xamarin.Forms.Maps;

namespace BRIRALIX.Drayage.TallaVio.Mobile.ViewModel.Obsalia
{
    public class RouteMoveDetailsViewModel : CustomViewModelBase
    {
        #region Declarations
        /// <summary>
        /// The _route details repository  
        /// </summary>
        private readonly IRouteDetailsRepository _routeDetailsRepository;
        #endregion
        #region Properties
        private List<BERouteObsalia> _routeObsalia;
        private BEMoveDetail _detailGeneral;
        private Position _currentPosition;
        private MapSpan _userRegion;
        private BERouteObsalia _beRouteItem;
        private ObservableCollection<Polyline> _polyLine;
        private ObservableCollection<Pin> _pinLocation;
        #endregion


        #region Constructors
        /// <summary>
        /// Models route details view model.
        /// </summary>
        /// <param name="routeDetailsRepository">The route details repository.</param>
        public RouteMoveDetailsViewModel(
            IRouteDetailsRepository routeDetailsRepository
        )
        {
            _routeDetailsRepository = routeDetailsRepository;
        }
        #endregion


        #region Methods
        /// <summary>
        /// Static, so handlers are shared by every instance and stay attached until removed; it
        /// fires once per completed route load with an empty message.
        /// </summary>
        public static event RouteUpdateDelegate MapInit;

        /// <summary>
        /// Called when [map initialize done].
        /// </summary>
        /// <param name="message">The message.</param>
        private void OnMapInitDone(string message)
        {
            // Copying to a local keeps a handler removed between the null check and the call from
            // causing a null invocation.
            RouteUpdateDelegate handler = MapInit;
            if (handler != null)
            {
                handler(message);
            }
        }
        #endregion


        #region Init screen
        /// <summary>
        /// async void, so the caller does not await the route load; the loading indicator is
        /// disposed only after LoadRoutePoints finishes.
        /// </summary>
        public async override void OnPushed()
        {
            base.OnPushed();
            // Looked up with the same key that LoadRoutePoints later filters on.
            BERouteItem = _routeDetailsRepository.FindByKey(DetailGeneral.IdRouteMoveSelected.ToString());
            // A zero-size span at a default position, used until the route's real region is
            // computed.
            UserRegion = new MapSpan(new Position(), 0, 0);
            using (StartLoading(AppResources.lblGettingRoute))
            {
                await LoadRoutePoints();
            }
        }

        /// <summary>
        /// Called when [appearing].
        /// </summary>
        public override void OnAppearing()
        {
            GeofenceTallaVio.isValidScreen = true;
            base.OnAppearing();
        }
        /// <summary>
        /// Called when [disappearing].
        /// </summary>
        public override void OnDisappearing()
        {
            // Only iOS releases the polyline on leaving; LoadRoutePoints creates the collection
            // again when it finds it null.
            if (Device.RuntimePlatform.Equals("iOS"))
            {
                if (PolyLine != null)
                {
                    PolyLine = null;
                }
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Initializes the map.
        /// </summary>
        private void InitMap()
        {
            CrossGeolocator.Current.DesiredAccuracy = ViewConstants.DESIRED_ACCURACY_LISTENING;
        }
        /// <summary>
        /// Set value in propertyy UserRegion and PolyLine
        /// </summary>

        private async Task LoadRoutePoints()
        {
            // Created once and then reused across loads, so the map keeps the same bound
            // collection instances.
            if (PolyLine == null)
            {
                PolyLine = new ObservableCollection<Polyline>();
            }
            if (PinLocation == null)
            {
                PinLocation = new ObservableCollection<Pin>();
            }
            // Only the first match is used. With no match, or fewer than two points, the method
            // returns and the map keeps its previous state.
            var routeObsaliaTempList = _routeDetailsRepository.FindAll(x => x.id.Equals(DetailGeneral.IdRouteMoveSelected.ToString()));
            BERouteObsalia routeDetailTemp = null;
            if (routeObsaliaTempList != null && routeObsaliaTempList.Count() > 0)
            {
                routeDetailTemp = routeObsaliaTempList.First();
                if (routeDetailTemp == null || routeDetailTemp.BeRouteDetailsList.Length < 2)
                {
                    return;
                }
            }
            // Reached with null when the query returned nothing or an empty set.
            if (routeDetailTemp == null)
            {
                return;
            }
            // All six values start at the first point; the loop widens the minimum (While) and
            // maximum (While2) bounds. For example, points (10, 20) and (12, 24) give minimum (10,
            // 20) and maximum (12, 24).
            double latitudeTemp = (double)routeDetailTemp.BeRouteDetailsList[0].Latitude;
            double latitudeWhile = (double)routeDetailTemp.BeRouteDetailsList[0].Latitude;
            double latitudeWhile2 = (double)routeDetailTemp.BeRouteDetailsList[0].Latitude;
            double longitudeTemp = (double)routeDetailTemp.BeRouteDetailsList[0].Longitude;
            double longitudeWhile = (double)routeDetailTemp.BeRouteDetailsList[0].Longitude;
            double longitudeWhile2 = (double)routeDetailTemp.BeRouteDetailsList[0].Longitude;

            // Built before any map change; it is shown directly only when no polyline exists yet,
            // otherwise its points are copied over.
            Polyline RoadMap = new Polyline { StrokeWidth = 2f, StrokeColor = Color.Black };
            int i = 0;
            foreach (var item in routeDetailTemp.BeRouteDetailsList)
            {
                latitudeTemp = (double)item.Latitude;
                longitudeTemp = (double)item.Longitude;

                if (latitudeTemp < latitudeWhile)
                {
                    latitudeWhile = latitudeTemp;
                }
                if (latitudeWhile2 < latitudeTemp)
                {
                    latitudeWhile2 = latitudeTemp;
                }
                if (longitudeTemp < longitudeWhile)
                {
                    longitudeWhile = longitudeTemp;
                }
                if (longitudeWhile2 < longitudeTemp)
                {
                    longitudeWhile2 = longitudeTemp;
                }
                var itemPosition = new Position(latitudeTemp, longitudeTemp);
                // Points are added in list order, so the line follows the route's sequence.
                RoadMap.Geopath.Insert(i, itemPosition);
                i++;
            }
            // Midpoint of the bounding box; for the example above, (11, 22).
            var positionMedia = new Position((latitudeWhile + latitudeWhile2) / 2, (longitudeWhile + longitudeWhile2) / 2);
            var SourceObsalia = new Plugin.Geolocator.Abstractions.Position();
            SourceObsalia.Latitude = latitudeWhile;
            SourceObsalia.Longitude = longitudeWhile;
            var DestinationObsalia = new Plugin.Geolocator.Abstractions.Position();
            DestinationObsalia.Latitude = latitudeWhile2;
            DestinationObsalia.Longitude = longitudeWhile2;
            // Distance between the box's minimum and maximum corners, i.e. its diagonal. It is
            // divided by 1000 and used as kilometers for the radius, which is about twice the
            // center-to-corner distance, so the region covers the whole box with margin.
            var distanceinmeters = ObsaliaTruckingHelper.Distance(SourceObsalia, DestinationObsalia);
            var km = distanceinmeters / 1000;
            // PolyLine, PinLocation and UserRegion are observed by the view, so they are changed
            // on the main thread.
            Device.BeginInvokeOnMainThread(() => {
                // Rewriting the first polyline's Geopath updates the drawn line in place instead
                // of adding a second line on reload.
                if (PolyLine.Any())
                {
                    PolyLine.First().Geopath.Clear();
                    for (int index = 0; index < RoadMap.Geopath.Count; index++)
                    {
                        PolyLine.First().Geopath.Insert(index, RoadMap.Geopath[index]);
                    }
                    PolyLine.First().StrokeWidth = RoadMap.StrokeWidth;
                }
                else
                {
                    PolyLine.Add(RoadMap);
                }
                // Pins are added only on the first load; later loads keep the original start and
                // end pins.
                if (PinLocation.Any() == false)
                {
                    PinLocation.Add(new Pin { Type = PinType.Place, Label = "CANNOT_LEAVE_BLANK", Position = new Position((double)routeDetailTemp.BeRouteDetailsList.First().Latitude, (double)routeDetailTemp.BeRouteDetailsList.First().Longitude) });
                    PinLocation.Add(new Pin { Type = PinType.Place, Label = "CANNOT_LEAVE_BLANK", Position = new Position((double)routeDetailTemp.BeRouteDetailsList.Last().Latitude, (double)routeDetailTemp.BeRouteDetailsList.Last().Longitude) });
                }
                // Set last, so MapInit fires after the overlays and region are in place.
                UserRegion = MapSpan.FromCenterAndRadius(positionMedia, Distance.FromKilometers(km));
                OnMapInitDone(string.Empty);
            });

        }


        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the detail general.
        /// </summary>
        /// <value>
        /// The detail general.
        /// </value>
        public BEMoveDetail DetailGeneral
        {
            get
            {
                return _detailGeneral;
            }
            set
            {
                SetProperty(ref _detailGeneral, value);
            }
        }

        /// <summary>
        /// Gets or sets the current position.
        /// </summary>
        /// <value>
        /// The current position.
        /// </value>
        public Position CurrentPosition
        {
            get
            {
                return _currentPosition;
            }
            set
            {
                SetProperty(ref _currentPosition, value);
            }
        }
        /// <summary>
        /// Gets or sets the Obsalia route BE.
        /// </summary>
        /// <value>
        /// The Obsalia route.
        /// </value>
        public BERouteObsalia BERouteItem
        {
            get
            {
                return _beRouteItem;
            }
            set
            {
                SetProperty(ref _beRouteItem, value);
            }
        }
        /// <summary>
        /// Gets or sets the user region.
        /// </summary>
        /// <value>
        /// The user region.
        /// </value>
        public MapSpan UserRegion
        {
            get
            {
                return _userRegion;
            }
            set
            {
                SetProperty(ref _userRegion, value);
            }
        }

        /// <summary>
        /// Gets or sets the PolyLine.
        /// </summary>
        /// <value>
        /// The PolyLine.
        /// </value>
        public ObservableCollection<Polyline> PolyLine
        {
            get
            {
                return _polyLine;
            }
            set
            {
                SetProperty(ref _polyLine, value);
            }
        }

        /// <summary>
        /// Gets or sets the pinLocation.
        /// </summary>
        /// <value>
        /// The pinLocation.
        /// </value>
        public ObservableCollection<Pin> PinLocation
        {
            get
            {
                return _pinLocation;
            }
            set
            {
                SetProperty(ref _pinLocation, value);
            }
        }

        #endregion
    }
}
