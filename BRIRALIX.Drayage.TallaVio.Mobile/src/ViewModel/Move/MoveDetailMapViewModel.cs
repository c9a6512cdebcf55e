/*
 * Shows a move's map with two pins: a geofence point and the driver's current position, both taken
 * from the GPS record stored under a fixed key. OnPushed builds the map only once MoveDetail is
 * set. It centres a 0.4 km region on the geofence position, using the stored GPS when either
 * coordinate is zero, then rebuilds the collections, places the pins and raises the static MapInit
 * event. OnAppearing subscribes to the task manager's RefreshMove event and starts a one-minute
 * timer that rereads the GPS and redraws the pins. OnDisappearing clears the shared volatile run
 * flag, which stops the timer on its next tick, and unsubscribes.
 */
using PCLStorage;
using BRIRALIX.Drayage.TallaVio.Mobile.Common.Util;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.Constant;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.BackgroundTasks;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Infrastructure;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Persistence.NoSQL.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.ViewModels;
using BRIRALIX.Drayage.TallaVio.Mobile.Navigation;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using TELDEVIA.Xamarin.Forms.Persistence.Storage;
using Xamarin.Essentials;
using BRIRALIX.Drayage.TallaVio.Mobile.Services;
using Xamarin.Forms;
using Xamarin.Forms.Maps;

namespace BRIRALIX.Drayage.TallaVio.Mobile.ViewModel.Move
{
    public class MoveDetailMapViewModel : CustomViewModelBase
    {
        public List<Position> Positions { get; set; }
        /// <summary>
        /// Centre of the map region and position of the geofence pin; InitMapAsync treats a zero
        /// latitude or longitude as unset and replaces it with the stored GPS reading.
        /// </summary>
        public Position GeofencePosition { get; set; }

        public Position DriverCurrentPosition { get; set; }
        public ViewConstants.Geofence isOrDest { get; set; }
        private readonly IGpsRepository _gpsRepository;
        private readonly IPersistentStorageManager _persistentStorageManager;
        private readonly INavigator _navigator;
        public string _title;

        public string Title { get => _title; set => SetProperty(ref _title, value); }
        public BEMoveDetail MoveDetail { get; set; }
        public const double Distance = 10;
        /// <summary>
        /// Written by OnAppearing and OnDisappearing and read by the timer callback on each tick;
        /// volatile so the callback reads the latest value, and false makes the callback return
        /// false, which ends the timer.
        /// </summary>
        private volatile bool run;
        private Position _currentPosition;
        private MapSpan _userRegion;
        private ObservableCollection<Polygon> _geofences = new ObservableCollection<Polygon>();
        private ObservableCollection<Pin> _pinLocation = new ObservableCollection<Pin>();

        public Position CurrentPosition { get => _currentPosition; set => SetProperty(ref _currentPosition, value); }
        public MapSpan UserRegion { get => _userRegion; set => SetProperty(ref _userRegion, value); }
        public ObservableCollection<Polygon> Geofences { get => _geofences; set => SetProperty(ref _geofences, value); }
        public ObservableCollection<Pin> PinLocation { get => _pinLocation; set => SetProperty(ref _pinLocation, value); }

        /// <summary>
        /// Static, so subscribers are notified by every instance; InitMapAsync raises it once per
        /// push, with an empty string.
        /// </summary>
        public static event MapUpdateDelegate MapInit;

        public MoveDetailMapViewModel(IPersistentStorageManager persistentStorageManager, IGpsRepository gpsRepository, INavigator navigator)
        {
            _persistentStorageManager = persistentStorageManager;
            _gpsRepository = gpsRepository;
            _navigator = navigator;
        }

        public override void OnPushed()
        {
            // Set before the null check, so the flag is cleared even when no map is built.
            GeofenceTallaVio.isValidScreen = false;

          
            // Without a move detail, no region is set and the pin collections stay empty.
            if (MoveDetail == null) return;

            InitMapAsync();

        }

        public override void OnAppearing()
        {
           
            base.OnAppearing();

            // Removed again in OnDisappearing, so pairing the two calls keeps one handler attached
            // across visits.
            TaskManager.Current.RefreshMove += Current_RefreshMove;
            run = true;
            // Ticks every minute; returning true schedules the next tick and returning false stops
            // the timer.
            Device.StartTimer(new TimeSpan(0, 1, 0), () =>
            {
                if (!run)
                {
                    return false;
                }
                else
                {
                    var newgps = _gpsRepository.FindByKey(ViewConstants.GPS_NAME);
                   
                    // With no stored GPS record, CurrentPosition keeps its last value and the pins
                    // are redrawn with it.
                    if (newgps != null)
                    {
                        var latitude = newgps.LatitudeGps;
                        var longitude = newgps.LongitudeGps;
                        CurrentPosition = new Position(latitude, longitude);
                    }
                    LoadPoints();
                    return true;
                }
            });

        }

        private void InitMapAsync()
        {
            // A zero in either coordinate counts as unset: for example, (0, -118.2) is replaced by
            // the stored reading, and if no reading is stored the region is still centred on (0,
            // -118.2).
            if (GeofencePosition.Latitude == 0 || GeofencePosition.Longitude == 0)
            {
                var newgps = _gpsRepository.FindByKey(ViewConstants.GPS_NAME);
                if (newgps != null)
                {
                    var latitude = newgps.LatitudeGps;
                    var longitude = newgps.LongitudeGps;
                    GeofencePosition = new Position(latitude, longitude);
                }
            }

            // Read separately so CurrentPosition is set even when the geofence was already known;
            // with no record it stays at the default Position, (0, 0).
            var storedGps = _gpsRepository.FindByKey(ViewConstants.GPS_NAME);
            if (storedGps != null)
            {
                CurrentPosition = new Position(storedGps.LatitudeGps, storedGps.LongitudeGps);
            }

            UserRegion = MapSpan.FromCenterAndRadius(GeofencePosition, Xamarin.Forms.Maps.Distance.FromKilometers(0.4));
            // New collections go through SetProperty so bound views rebind before LoadPoints fills
            // them.
            Geofences = new ObservableCollection<Polygon>();
            PinLocation = new ObservableCollection<Pin>();
            LoadPoints();
            // Raised last, after the region and pins are in place.
            OnMapLoaded(string.Empty);
        }

        public override void OnDisappearing()
        {
            run = false;
            TaskManager.Current.RefreshMove -= Current_RefreshMove;

            // Only on iOS is the geofence collection dropped when the page leaves; a later
            // OnPushed creates a new one.
            if (Device.RuntimePlatform.Equals("iOS") && Geofences != null)
            {
                Geofences = null;
            }
        }
        void OnMapLoaded(string message)
        {
            MapInit?.Invoke(message);
        }

        /// <summary>
        /// Rebuilds the pin list in place with exactly two pins, geofence first and current
        /// position second; clearing first stops each timer tick from adding duplicates.
        /// </summary>
        public void LoadPoints()
        {
            var pin = new Pin { Label = "GEOFENCE_POINT", Type = PinType.SavedPin, Position = new Position(GeofencePosition.Latitude, GeofencePosition.Longitude) };
            var dio = new Pin { Label = "CurrentPosition", Type = PinType.Place, Position = new Position(CurrentPosition.Latitude, CurrentPosition.Longitude) };
            PinLocation.Clear();
            PinLocation.Add(pin);
            PinLocation.Add(dio);
        }
    }
}
