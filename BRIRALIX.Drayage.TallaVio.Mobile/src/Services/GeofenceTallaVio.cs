/*
 * Runs a background loop that every 50 seconds reads the last GPS fix stored by
 * Locator_PositionChanged, finds the ongoing move (or pre-starts the next one in sequence), and
 * tests the fix against the origin or destination geofence polygon for the move's state. When an
 * arrival or departure is detected with good enough accuracy, or after enough retries, it hands
 * off through ADProcessTime, IsRequiredObsalia, RailBillingWS and IsRequiredEvents to ADAutoWS,
 * which sends the event with HandleMoveEventUpdate and may chain a finish and start of the next
 * move. Static flags verifyLocationInProcess and MoveHelper.IsEventBusy act as re-entrancy guards:
 * each tick sets them, and every exit, denial or completion path must clear them or later ticks
 * stay blocked. A secondary polygon separately triggers a port detention call. StartListeningGps
 * must feed positions for Start's loop to find anything, and Stop cancels the loop.
 */
using System;
using System.Threading;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using BRIRALIX.Drayage.TallaVio.Mobile.Common.Constants;
using BRIRALIX.Drayage.TallaVio.Mobile.Common.Helpers;
using BRIRALIX.Drayage.TallaVio.Mobile.Domain.Services.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Domain.Tasks.MoveDetail;
using BRIRALIX.Drayage.TallaVio.Mobile.Domain.Tasks.OrderMoves;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.Constant;
using BRIRALIX.Drayage.TallaVio.Mobile.Helpers;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Geofence;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Geofence.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Infrastructure;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Move;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Persistence.NoSQL.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.ViewModels;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices.REST.Requests;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.BackgroundTasks;
using BRIRALIX.Drayage.TallaVio.Mobile.Message;
using TELDEVIA.Xamarin.Forms.Persistence.NoSQL.Abstract;
using TELDEVIA.Xamarin.Forms.Persistence.Storage;
using BRIRALIX.Drayage.TallaVio.Mobile.Common.Util;
using BRIRALIX.Drayage.TallaVio.Mobile.Navigation;
using System.Globalization;
using BRIRALIX.Drayage.TallaVio.Mobile.ViewModel.Move;
using TELDEVIA.Xamarin.Forms.Logging.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.ViewModel;
using BRIRALIX.Drayage.TallaVio.Mobile.ViewModel.Dialog;
using BRIRALIX.Drayage.TallaVio.Mobile.Common;
using BRIRALIX.Drayage.TallaVio.Mobile.Domain.Tasks.RailBilling;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Infrastructure.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Resources.Strings;
using Plugin.Geolocator;
using Plugin.Geolocator.Abstractions;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Services
{
    /// <summary>
    /// Fields such as _readMove, _logger, _navigator and _persistentStorageManager are assigned in
    /// the constructor but not declared in this class, and helpers like ShowOkAlert,
    /// ShowYesNoAlert, StartLoading, HandleResult, StartTheMove and FinishMove are called without
    /// being defined here, so they come from CustomViewModelBase. Much of the state below is
    /// static, so it is shared by every instance of this class.
    /// </summary>
    public class GeofenceTallaVio : CustomViewModelBase,IGeofence
    {

        #region Members        
        /// <summary>
        /// Gate read at the top of each tick: while it is false, AutoADTask returns before touching
        /// any guard flag. ADAutoWSDenied sets it back to true after a driver declines an
        /// auto-detected popup, and RailBillingWS abandons the chain when it is false.
        /// </summary>
        public static bool isValidScreen = false;
        public readonly IGpsRepository _gpsRepository;
        private readonly ISendRailBillingRepository _sendRailBillingRepository;
        private readonly IBeDetentionSignatureRepository _beDetentionSignatureRepository;
        public readonly BEUser _userData;

        /// <summary>
        /// Move handled by the current tick. AutoADTask and TransitionFromPreStartToStartOAandOD
        /// overwrite it with a fresh GetOnGoingMove result, so code that runs after an await works
        /// on the latest stored move rather than the copy taken at the start of the tick.
        /// </summary>
        private BEMoveDetail OnGoing;
        /// <summary>
        /// Staging values that IsRequiredEvents copies from the move's locally saved fields before
        /// calling EmptyContainerUpdate or EquipmentUpdate. SendEmptyContainer and SendRailBilling
        /// build their requests from these properties, not from the move, so they must be set
        /// first.
        /// </summary>
        public string EmptyContainerNumber { get; set; }
        public string ContainerNumber { get; set; }
        public string ChassisNumber { get; set; }
        public string Temperature { get; set; }
        public string TemperatureUnit { get; set; }
        /// <summary>
        /// Result of the latest primary geofence test. ADAutoWS reads it in the PreStart case, so
        /// the automatic start only happens once the driver has been inside the origin fence and
        /// the latest test says they are outside.
        /// </summary>
        private static bool isInPlace = false;
        private static bool isInGeofence = false;
        /// <summary>
        /// Set to true when an automatic origin departure follows an automatic start in the same
        /// trip. While it is true, ADProcessTime skips its one-minute throttle, AutoADTask does not
        /// drop Start or Arrive moves that are outside the origin fence, and HandleMoveEventUpdate
        /// shifts the departure time forward by one minute unless isAutoCopyPAA is also set.
        /// </summary>
        private bool isAutoOD = false;
        /// <summary>
        /// Set by HandleAutoDADforRO when the next move already has an origin arrival date. With it
        /// set, the automatic origin departure keeps the confirmation time as it is instead of
        /// adding one minute.
        /// </summary>
        private bool isAutoCopyPAA = false;
        /// <summary>
        /// Guard for the chained finish-and-start sequences in HandleAutoDADforRO and
        /// TransitionFromPreStartToStartOAandOD. A second call returns an empty result while it is
        /// true, and ADAutoWS and RailBillingWS leave IsEventBusy and verifyLocationInProcess set
        /// until the chain clears it.
        /// </summary>
        private bool isAutoDADInProgress = false;
        /// <summary>
        /// Number of poor-accuracy ticks tolerated inside the fence before the reading is accepted
        /// anyway. The count starts at 0, and each poor tick below 6 increments it. The seventh
        /// poor tick in a row sees 6 &gt;= 6 and processes the event. With the 50-second delay,
        /// that is roughly five minutes after the first poor reading.
        /// </summary>
        private static int CONFIRM_ACCURACY_TRIALS = 6;

        /// <summary>
        /// Re-entrancy guard for AutoADTask. It is set once a tick passes the screen checks. Every
        /// early return clears it. When ADProcessTime hands off to the asynchronous chain, it stays
        /// true until ADAutoWS, ADAutoWSDenied or a failure path clears it, so ticks in between
        /// return at once. Start's finally block and Stop also clear it.
        /// </summary>
        public static bool verifyLocationInProcess = false;
        /// <summary>
        /// Guard for the secondary geofence path. TriggerSecondaryGeofence returns false at once
        /// while it is set, and PortDetentionAutoWS clears it when its web call finishes or throws.
        /// </summary>
        public static bool verifySecondaryLocationInProcess = false;
        /// <summary>
        /// Set to true by IsPortDetentionCheckRequired when the move carries a non-empty secondary
        /// origin or destination polygon. TriggerSecondaryGeofence reads them to decide whether a
        /// missing polygon for the current state ends the check.
        /// </summary>
        public static bool isSecondaryGeofenceOriginExist = false;
        public static bool isSecondaryGeofenceDestinationExist = false;

        /// <summary>
        /// Shared by every instance. Start creates it only when it is null, and Stop cancels,
        /// disposes and nulls it so that the next Start gets a fresh, uncancelled source.
        /// </summary>
        private static CancellationTokenSource _cancellationTokenSource;
        /// <summary>
        /// Timestamp of the event being reported. It is set in ADProcessTime,
        /// TriggerSecondaryGeofence and HandleAutoDADforRO. HandleMoveEventUpdate and
        /// PortDetentionAutoWS format it into the request, and after a successful send it is stored
        /// as ShareSaveDateHour for the one-minute throttle.
        /// </summary>
        DateTime newConfirmationDate;
        /// <summary>
        /// Counts consecutive ticks where the driver was at a fence but the fix accuracy was
        /// outside the threshold. It is reset when Start's loop begins and whenever an event is
        /// accepted.
        /// </summary>
        static int confirmAccuracyCount = 0;
        #endregion

        #region Initialization
        /// <summary>
        /// Keeps the injected services for later calls. The user record is read once here with the
        /// key "UserName", while the methods below look up userData again each time they need
        /// IsROUser.
        /// </summary>
        public GeofenceTallaVio(IReadMove readMove, ILogger logger, IGpsRepository gpsRepository, 
            INavigator navigator, IPersistentStorageManager persistentStorageManager, 
            IWebServiceCallingInfomationProvider webServiceCallingInfomationProvider, IUserRepository userRepository, 
            IPlannedMovesAction plannedMovesAction, IBeDetentionSignatureRepository beDetentionSignatureRepository, ISendRailBillingRepository sendRailBillingRepository, INetworkInfoManager networkInfoManager)
        {
            _readMove = readMove;
            _logger = logger;
            _gpsRepository = gpsRepository;
            _navigator = navigator;
            _persistentStorageManager = persistentStorageManager;
            _webServiceCallingInfomationProvider = webServiceCallingInfomationProvider;
            _userData = userRepository.FindByKey("UserName");
            _plannedMovesAction = plannedMovesAction;
            _sendRailBillingRepository = sendRailBillingRepository;
            _beDetentionSignatureRepository = beDetentionSignatureRepository;
            _networkInfoManager = networkInfoManager;
            _plannedMovesAction = plannedMovesAction;
        }

        #endregion
        /// <summary>
        /// Shows the latest stored GPS fix in an alert, and does nothing when no fix has been
        /// stored yet.
        /// </summary>
        private void DebugShowGPSInfo()
        {
            var gpsTemp = _gpsRepository.FindByKey(ViewConstants.GPS_NAME);

            if (gpsTemp == null)
                return;

            // Alerts have to be shown from the UI thread, so the fix values are read and displayed
            // in a main-thread callback rather than on the caller's thread.
            Xamarin.Forms.Device.BeginInvokeOnMainThread(async () =>
            {
                var lat = gpsTemp.LatitudeGps;
                var lon = gpsTemp.LongitudeGps;
                var acc = gpsTemp.AccGps;
                await ShowOkAlert("GPS Info", "Lontigud:" + lon + Environment.NewLine + "Latitude:" + lat + Environment.NewLine + "Accuracy:" + acc);
            });
        }

        #region Public Methods

        /// <summary>
        /// Starts the polling loop on a thread-pool task. Each pass runs one AutoADTask tick
        /// synchronously and then waits 50 seconds, so the ticks never overlap within one loop.
        /// Exceptions thrown while the task is being set up are only logged.
        /// </summary>
        public void Start()
        {
            try
            {
                if(_cancellationTokenSource == null)
                {
                    _cancellationTokenSource = new CancellationTokenSource();
                }
                CancellationToken token = _cancellationTokenSource.Token;
                var x = Task.Run(async () =>
                {
                    try
                    {            
                        // The retry count restarts whenever the loop starts, so a stop and restart
                        // does not accept a poor fix early based on retries from an earlier run.
                        confirmAccuracyCount = 0;   
                        while (!token.IsCancellationRequested)
                        {
                            token.ThrowIfCancellationRequested();
                            AutoADTask();
                            // The delay observes the token, so Stop wakes a loop that is waiting
                            // here. Task.Delay then throws TaskCanceledException, which the first
                            // catch logs as a normal shutdown.
                            await Task.Delay(TimeSpan.FromSeconds(50), token);
                        }
                    }
                    catch (TaskCanceledException tce)
                    {
                        _logger.LogInfo($"AD Auto was cancelled:{tce}");
                    }
                    catch (Exception e)
                    {
                        // Any other exception ends the loop after showing an error alert; the loop
                        // does not restart by itself, so Start has to be called again.
                        await ShowOkAlert(AppResources.error, AppResources.geofenceServiceStopError);
                        _logger.LogInfo(e.ToString());
                    }
                    finally
                    {
                        // Runs on every way out of the loop, so a tick interrupted midway cannot
                        // leave the guard set for the next Start.
                        verifyLocationInProcess = false;
                    }
                }, _cancellationTokenSource.Token);
            }
            catch (Exception e)
            {
                _logger.LogInfo(e.ToString());
            }
        }

        /// <summary>
        /// Cancel comes before Dispose so that a loop waiting in Task.Delay is woken. Nulling the
        /// field lets Start create a new source instead of reusing a cancelled one.
        /// </summary>
        public void Stop()
        {
            if (_cancellationTokenSource != null)
            {
                _cancellationTokenSource.Cancel();
                _cancellationTokenSource.Dispose();
                _cancellationTokenSource = null;
            }
            verifyLocationInProcess = false;
        }

        /// <summary>
        /// Builds a log string by appending each value followed by a comma. For example, {33.1,
        /// -97.2} gives "33.1,-97.2," with a trailing comma. A null array, or one with fewer than
        /// two values, gives an empty string. The values are formatted with the current culture.
        /// </summary>
        public string GeofenceCoordinatesForLogging(double[] coordinates)
        {
            string geofenceCoordinates = string.Empty;
            if (coordinates == null || coordinates.Count() < 2)
                return string.Empty;

            foreach (var coordinate in coordinates)
            {
                geofenceCoordinates = geofenceCoordinates + $"{coordinate},";
            }
            return geofenceCoordinates;
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// One polling tick. The driver has to be on a valid screen with no start action running,
        /// no other tick in progress, GPS enabled and a stored non-zero fix. The tick then finds or
        /// pre-starts a move and runs the secondary-geofence and detention-signature checks. It
        /// tests the fix against the polygon for the move's state and decides from the accuracy
        /// whether to hand off to ADProcessTime. Every return before that hand-off clears
        /// verifyLocationInProcess.
        /// </summary>
        private void AutoADTask()
        {
            _logger?.LogInfo("***GeofenceTallaVio***");
            _logger?.LogInfo($"Confirm Accuracy Count = {confirmAccuracyCount}, isValidScreen = {isValidScreen}, IsStartActionInProgress = {MoveHelper.IsStartActionInProgress}");
            // This check comes before the guard is set, so returning here leaves nothing to clear.
            if (!isValidScreen || MoveHelper.IsStartActionInProgress)
            {
                return;
            }

            if (verifyLocationInProcess)
            {
                _logger?.LogInfo($"verifyLocationInProcess : true - Exiting");
                return;
            }
            verifyLocationInProcess = true;

            // When GPS is off, the guard is cleared only after the driver dismisses the alert on
            // the UI thread. Ticks that arrive while the alert is open stop at the guard, so
            // alerts do not stack up.
            if (!CrossGeolocator.Current.IsGeolocationEnabled)
            {
                Xamarin.Forms.Device.BeginInvokeOnMainThread(async () =>
                    {
                        await ShowOkAlert(string.Empty, AppResources.lblGpsException);
                        verifyLocationInProcess = false;
                    });
                return;
            }
            _logger?.LogInfo("Passed GeofenceTallavio Checkpoint # 1");

            var gpsTemp = _gpsRepository.FindByKey(ViewConstants.GPS_NAME);

            if (gpsTemp == null)
            {
                verifyLocationInProcess = false;
                return;
            }

            var latGpsTemp = gpsTemp.LatitudeGps;
            var longGpsTemp = gpsTemp.LongitudeGps;
            var accuracyGpsTemp = gpsTemp.AccGps;
            var gpsSpeed = gpsTemp.SpeedGps;
            var gpsTimeStamp = gpsTemp.TimeStamp;

            // A latitude or longitude of exactly zero counts as no fix. Locator_PositionChanged
            // also refuses to store such positions.
            if (latGpsTemp == 0 || longGpsTemp == 0)
            {
                _logger?.LogInfo($"Lat and Long equals 0.0 - Exiting");
                verifyLocationInProcess = false;
                return;
            }

            var pointGpsTemp = new Position()
            {
                Latitude = latGpsTemp,
                Longitude = longGpsTemp,
                Accuracy = accuracyGpsTemp,
                Speed = gpsSpeed
            };

            bool IsTruckInMotion = false;

            // Speed is stored in metres per second; the log multiplies it by 2.237 for miles per
            // hour and by 3.6 for kilometres per hour.
            _logger?.LogInfo($"speed mps : {gpsSpeed} speed mph: {gpsSpeed*2.237} speed kph: {gpsSpeed*3.6 }");
            _logger?.LogInfo($"GPS TimeStamp : {gpsTimeStamp}");
            // The motion flag is used only when there is no move to process, to decide whether to
            // prompt the driver to start one.
            IsTruckInMotion = GpsHelper.IsTruckMovingWithSpeed(gpsSpeed, gpsTimeStamp);
            _logger?.LogInfo("Passed GeofenceTallavio Checkpoint # 2");
            OnGoing = _readMove.GetOnGoingMove();


            if (OnGoing == null)
            {
                // PreStartNextMove only marks the next move as PreStart in memory. It is stored
                // when a later UpdateMove in this tick saves it, for example once the driver is
                // seen inside its origin fence.
                OnGoing = PreStartNextMove();

                if (OnGoing == null)
                {
                    _logger?.LogInfo("There is no OnGoing move.");
                    PromptMovesToStart(IsTruckInMotion);
                    _logger?.LogInfo("There is no OnGoing move. Exiting");
                    verifyLocationInProcess = false;
                    return;
                }
                _logger?.LogInfo("There is a Pre-Started move.");
                // A pre-started move without at least two origin polygon values cannot be tested,
                // so it is handled the same as having no move.
                if (OnGoing.GeofenceDataOriginXY == null ||
                OnGoing.GeofenceDataOriginXY.Length < 2)
                {
                    PromptMovesToStart(IsTruckInMotion);
                    _logger?.LogInfo("There is no OnGoing move. Exiting");
                    verifyLocationInProcess = false;
                    return;
                }
            }

            // The move is dropped only when both polygons are null. A move with only one polygon
            // goes on, and the state switch below exits if the polygon it needs is absent.
            if (OnGoing.GeofenceDataOriginXY == null &&
                OnGoing.GeofenceDataDestinationXY == null)
            {
                _logger?.LogInfo("Origin and Destination geofence coordinates are null - Exiting");
                verifyLocationInProcess = false;
                return;
            }
            _logger?.LogInfo("Passed GeofenceTallavio Checkpoint # 3");

            // The secondary fence runs its own port-detention check before the primary one.
            // TriggerSecondaryGeofence returns the guard's value once its synchronous part
            // finishes. True means the detention call was started and is still waiting, and the
            // guard is released here.
            if (IsPortDetentionCheckRequired(OnGoing))
            {
                if(TriggerSecondaryGeofence(OnGoing, pointGpsTemp))
                    verifySecondaryLocationInProcess = false;
            }

            _logger?.LogInfo("Check the detention e-Signature");
            // The detention e-signature check runs only when the stored DETENTION setting is on
            // and the move is not retail. Otherwise the signature is hidden and the move saved.
            if (_persistentStorageManager.ReadValue<bool>(ViewConstants.DETENTION) && !OnGoing.IsRetailMove)
            {
                CheckForDetentionESignature(OnGoing);
            }
            else
            {
                OnGoing.IsDetentioneSignatureVisible = false;
                _readMove.UpdateMove(OnGoing);
            }

            // These are static, so they are reset each tick before the fence test. Stale values
            // from an earlier tick or another move would otherwise leak into this one.
            isInPlace = false;
            isInGeofence = false;
            double[] geofenceCoordinatesTemp = new double[1];
            var gpsCoordinates = string.Empty;
            string origginCoordinates, destinationCoordinates;
            // Picks the polygon from the move's state: the origin polygon for Start, Arrive and
            // PreStart, and the destination polygon for Departure and End. Any other state skips
            // the fence test, leaving isInPlace false, and the tick then ends in the final else
            // branch below.
            switch (OnGoing.CurrentState())
            {
                case MoveStatus.Start:
                case MoveStatus.Arrive:
                case MoveStatus.PreStart:

                    // The origin latitude and longitude are only logged below, but a move missing
                    // either one is still skipped.
                    if (!OnGoing.OriginLatitude.HasValue ||
                        !OnGoing.OriginLongitude.HasValue)
                    {
                        _logger?.LogInfo("Origin Latitude and Longitude are null - Exiting");
                        verifyLocationInProcess = false;
                        return;
                    }

                    geofenceCoordinatesTemp = OnGoing.GeofenceDataOriginXY;

                    if (geofenceCoordinatesTemp == null || geofenceCoordinatesTemp.Length < 2)
                    {
                        _logger?.LogInfo("Origin geofence coordinates are null - Exiting");
                        verifyLocationInProcess = false;
                        return;
                    }
                    origginCoordinates = GeofenceCoordinatesForLogging(geofenceCoordinatesTemp);
                    gpsCoordinates = $"{pointGpsTemp.Latitude.ToString()},{pointGpsTemp.Longitude.ToString()}";
                    var orgLatLong = $"{OnGoing.OriginLatitude.ToString()},{OnGoing.OriginLongitude.ToString()}";
                    _logger.LogInfo("Origin Coordinates are :" + origginCoordinates);
                    _logger.LogInfo("Driver Current Lat Longs are : " + gpsCoordinates);
                    _logger.LogInfo("Origin Lat Longs are : " + orgLatLong);
                    _logger.LogInfo("Geofence is available for this location.");

                    //First attempt with custom geofencing method
                    isInPlace = GeofencingValidator.IsGeofencing(geofenceCoordinatesTemp, pointGpsTemp);

                    if (!isInPlace)
                    {
                        isInGeofence = GeofencingValidator.CheckPointInGeoFence(geofenceCoordinatesTemp, pointGpsTemp);
                        _logger.LogInfo($"CheckPointInGeoFence : {isInGeofence}");
                        if (isInGeofence)
                        {
                            isInPlace = isInGeofence;
                        }
                    }

                    _logger.LogInfo($"Verifing if driver is inside or outside of custom geofence : {isInPlace}");

                    // PresentInOriginGeofence is only ever set to true here, never cleared, so it
                    // records that the driver has been inside at some point. Later ticks outside
                    // the fence still pass the checks below, and that is how a departure from the
                    // origin is detected.
                    if (isInPlace)
                    {
                        OnGoing.PresentInOriginGeofence = isInPlace;
                    }
                    // A pre-started move is saved only after the driver has been inside its origin
                    // fence. While the driver is still inside, the tick stops. Once they are
                    // outside with the flag set, the tick goes on to the departure path, and
                    // ADAutoWS then performs the automatic start.
                    if (OnGoing.CurrentState().Equals(MoveStatus.PreStart))
                    {
                        if (!OnGoing.PresentInOriginGeofence)
                        {
                            _logger?.LogInfo("Pre start state and not in origin geofence - Exiting");
                            verifyLocationInProcess = false;
                            return;
                        }

                        _readMove.UpdateMove(OnGoing);

                        if (isInPlace)
                        {
                            _logger?.LogInfo("current gps coordinates inside geofence - Exiting");
                            verifyLocationInProcess = false;
                            return;
                        }
                    }
                    else if (!OnGoing.PresentInOriginGeofence && !isInPlace && !isAutoOD)
                    {

                        _logger?.LogInfo("Not in origin geofence and Not AutoOD- Exiting");
                        verifyLocationInProcess = false;
                        return;
                    }

                    break;

                case MoveStatus.Departure:
                case MoveStatus.End:

                    if (!OnGoing.DestinationLatitude.HasValue ||
                        !OnGoing.DestinationLongitude.HasValue)
                    {
                        _logger?.LogInfo("Destination Latitude and Longitude are null - Exiting");
                        verifyLocationInProcess = false;
                        return;
                    }

                    geofenceCoordinatesTemp = OnGoing.GeofenceDataDestinationXY;

                    if (geofenceCoordinatesTemp == null || geofenceCoordinatesTemp.Length < 2)
                    {
                        _logger?.LogInfo("Destination geofence coordinates are null - Exiting");
                        verifyLocationInProcess = false;
                        return;
                    }
                    destinationCoordinates = GeofenceCoordinatesForLogging(geofenceCoordinatesTemp);
                    gpsCoordinates = $"{pointGpsTemp.Latitude.ToString()},{pointGpsTemp.Longitude.ToString()}";
                    var desLatLong = $"{OnGoing.DestinationLatitude.ToString()},{OnGoing.DestinationLongitude.ToString()}";
                    _logger.LogInfo("Destination Coordinates are :" + destinationCoordinates);
                    _logger.LogInfo("Driver Current Lat Longs are : " + gpsCoordinates);
                    _logger.LogInfo("Destination Lat Longs are :" + desLatLong);
                    _logger.LogInfo("Geofence is available for this location.");

                    //First attempt with custom geofencing method
                    isInPlace = GeofencingValidator.IsGeofencing(geofenceCoordinatesTemp, pointGpsTemp);

                    if (!isInPlace)
                    {
                        isInGeofence = GeofencingValidator.CheckPointInGeoFence(geofenceCoordinatesTemp, pointGpsTemp);
                        _logger.LogInfo($"CheckPointInGeoFence : {isInGeofence}");
                        if (isInGeofence)
                        {
                            isInPlace = isInGeofence;
                        }
                    }

                    _logger.LogInfo($"Verifing if driver is inside or outside of custom geofence : {isInPlace}");

                    // Same latch as the origin case: PresentInDestinationGeofence stays true once
                    // set, so leaving the destination fence after being inside still reaches the
                    // departure decision.
                    if (isInPlace)
                    {
                        OnGoing.PresentInDestinationGeofence = isInPlace;
                    }

                    if (!OnGoing.PresentInDestinationGeofence && !isInPlace)
                    {
                        _logger?.LogInfo("Not present in destination geofence and geofence validation failed - Exiting");
                        verifyLocationInProcess = false;
                        return;
                    }
                    break;
                default:
                    geofenceCoordinatesTemp = null;
                    break;
            }
            // Saves the presence flags set above before the accuracy decision, so the latch
            // survives even when this tick ends without an event.
            _readMove.UpdateMove(OnGoing);

            _logger?.LogInfo("Passed GeofenceTallavio Checkpoint # 4");

            bool isArrival = false;
            bool isDeparture = false;
            // The next expected event decides the threshold. A move in Start or Departure is
            // waiting for an arrival and uses ARRIVAL_ACCURACY. A move in Arrive, End or PreStart
            // is waiting for a departure and uses DEPARTURE_ACCURACY.
            double thresholdAccuracyTemp = ViewConstants.DESIRED_ACCURACY;
            switch (OnGoing.CurrentState())
            {
                case MoveStatus.Start:
                case MoveStatus.Departure:
                    isArrival = true;
                    thresholdAccuracyTemp = ViewConstants.ARRIVAL_ACCURACY;
                    break;
                case MoveStatus.Arrive:
                case MoveStatus.End:
                case MoveStatus.PreStart:
                    isDeparture = true;
                    thresholdAccuracyTemp = ViewConstants.DEPARTURE_ACCURACY;
                    break;
            }
            // Decision table. When the driver is inside and an arrival is pending, the event is
            // processed on good accuracy or once retries run out. When the driver is inside and a
            // departure is pending, nothing happens, because they have not left. When the driver
            // is outside and a departure is pending, which only gets here if the presence flag is
            // set, the departure is processed the same way. When the driver is outside and an
            // arrival is pending, nothing happens.
            if (isInPlace)
            {
                if (isArrival)
                {
                    // An accuracy of zero or below counts as unknown and is treated like a poor
                    // reading, so it uses up a retry instead of confirming the event.
                    if (0 < accuracyGpsTemp && accuracyGpsTemp <= thresholdAccuracyTemp)
                    {
                        confirmAccuracyCount = 0;
                        _logger?.LogInfo($"Reset Confirm Accuracy Count = {confirmAccuracyCount} as accuracy is appropriate for arrival.");
                        // ADProcessTime takes ownership of verifyLocationInProcess here: it either
                        // clears it at once or leaves it set for the asynchronous chain to clear.
                        ADProcessTime(OnGoing);
                    }
                    else
                    {
                        if (confirmAccuracyCount >= CONFIRM_ACCURACY_TRIALS)
                        {
                            _logger?.LogInfo($"Confirm Accuracy Count = {confirmAccuracyCount}. Treating it as confirmation for arrival.");
                            ADProcessTime(OnGoing);
                            confirmAccuracyCount = 0;
                            // Returning here skips the final checkpoint log, and the guard is left
                            // for ADProcessTime and its chain to release.
                            return;
                        }
                        else
                        {
                            // Releases the guard so the next tick, 50 seconds later, can retry
                            // with a fresh fix while keeping the count.
                            confirmAccuracyCount++;
                            verifyLocationInProcess = false;
                            _logger?.LogInfo($"Confirm Accuracy Count = {confirmAccuracyCount}. Retrying for better accuracy result.");
                        }
                    }
                }
                else
                {
                    verifyLocationInProcess = false;
                }
            }
            else if (isDeparture)
            {
                if (0 < accuracyGpsTemp && accuracyGpsTemp <= thresholdAccuracyTemp)
                {
                    confirmAccuracyCount = 0;
                    _logger?.LogInfo($"Reset Confirm Accuracy Count = {confirmAccuracyCount} as accuracy is appropriate for Departure.");
                    ADProcessTime(OnGoing);
                }
                else
                {
                    if (confirmAccuracyCount >= CONFIRM_ACCURACY_TRIALS)
                    {
                        _logger?.LogInfo($"Confirm Accuracy Count = {confirmAccuracyCount}. Treating it as confirmation for Departure.");
                        ADProcessTime(OnGoing);
                        confirmAccuracyCount = 0;
                        return;
                    }
                    else
                    {
                        confirmAccuracyCount++;
                        verifyLocationInProcess = false;
                        _logger?.LogInfo($"Confirm Accuracy Count = {confirmAccuracyCount}. Retrying for better accuracy result.");
                    }
                }
            }
            else
            {
                verifyLocationInProcess = false;
            }
            _logger?.LogInfo("Passed GeofenceTallavio Checkpoint # 5");
        }

        /// <summary>
        /// Prompts the driver to start a move. This happens only when the hourly snooze has passed,
        /// no event update or popup is active, the truck is moving and GetMoveListQuantity("A")
        /// reports at least one move. A ring tone plays, and the popup's ActionDone raises
        /// ScreenRefresh with UpdateUI.
        /// </summary>
        private void PromptMovesToStart(bool isTruckInMotion)
        {
            IsTimeToPromptMovesToStart(new Action(() =>
            {
                if (MoveHelper.IsEventBusy || MoveHelper.IsPopupOpen)
                {
                    _logger.LogInfo("IsEventBusy or IsPopupOpen. Exiting.");
                    verifyLocationInProcess = false;
                    return;
                }

                if (isTruckInMotion && _readMove.GetMoveListQuantity("A") > 0)
                {
                    _logger?.LogInfo($"Truck is moving at a speed greater than 2mph. Hence prompting moves to start.");
                    _networkInfoManager.PlayRingTone();
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        await _navigator.PushPopUpAsync<PromptStartMoveViewModel>((x) =>
                        {
                            x.ActionDone = () =>
                            {
                                OnScreenRefresh(GeofencingMessage.UpdateUI);
                            };
                    });
                    });
                }
            }));
        }

        /// <summary>
        /// Runs the action only when at least 60 minutes have passed since the stored LAST SNOOZE
        /// TIME, read as local time. For example, a snooze 45 minutes ago returns without
        /// prompting, and one 65 minutes ago lets the action run.
        /// </summary>
        void IsTimeToPromptMovesToStart(Action action)
        {
            var lastSnoozeTime = _persistentStorageManager.ReadValue<DateTime>("LAST SNOOZE TIME").ToLocalTime();
            _logger.LogInfo("Last Snooze Time : " + lastSnoozeTime.ToString());
            if ((DateTime.Now - lastSnoozeTime).TotalMinutes < 60)
            {
                _logger?.LogInfo($"Snooze Time has not passed.");
                return;
            }
            action.Invoke();
            _logger?.LogInfo($"Snooze Time passed. Eligible to prompt for start moves.");
        }

        /// <summary>
        /// Picks the move to pre-start after the driver's last manually finished move, taken from
        /// the stored LAST FINISHED MANUAL MOVEID. If contiguity is enforced, the next move in
        /// sequence is always eligible. Otherwise the finished move needs a trip number, and the
        /// next move must share it and not be paused. The chosen move is marked PreStart, ongoing,
        /// not current and unpaused in memory only.
        /// </summary>
        BEMoveDetail PreStartNextMove()
        {
            var LastFinishedManualMoveId = _persistentStorageManager.ReadValue<string>("LAST FINISHED MANUAL MOVEID");
            _logger.LogInfo("PreStartNextMove start");
            if (string.IsNullOrEmpty(LastFinishedManualMoveId))
            {
                return null;
            }
            var lastFinishedMove = _readMove.GetMoveById(LastFinishedManualMoveId);
            if (lastFinishedMove == null)
            {
                return null;
            }

            // IS_CONTIGUITY_ENFORCED decides whether trip numbers limit which move may follow the
            // finished one.
            var isContigousDriver = _persistentStorageManager.ReadValue<bool>("IS_CONTIGUITY_ENFORCED");
            // check for DAD
            if (!isContigousDriver)
            {
                // if not contigous then the finished move has to belong to a trip
                if (!isContigousDriver && lastFinishedMove.TripNo == null)
                {
                    return null;
                }
            }

            var nextMove = _readMove.GetNextMoveAsPerSequence(lastFinishedMove);
            if (nextMove == null)
            {
                return null;
            }
            _logger.LogInfo("PreStartNextMove start - nextmove to start: " + nextMove.ExternalMoveId);
            if (!isContigousDriver && lastFinishedMove.TripNo != nextMove.TripNo)
            {
                // next tripno and last tripno
                // if not contigous then next move has to be same tripno
                return null;
            }
            if (!isContigousDriver && lastFinishedMove.TripNo == nextMove.TripNo && nextMove.IsPaused)
            {
                // prestart has to be started only if it
                // is not paused
                return null;
            }
            nextMove.StatusEventOA = MoveStatus.PreStart;
            nextMove.OnGoing = true;
            nextMove.CurrentMove = false;
            nextMove.IsPaused = false;
            _logger.LogInfo("PreStartNextMove end");
            return nextMove;
        }

        /// <summary>
        /// Starts a pre-started move automatically, then fires its origin arrival and hands the
        /// origin departure to ADProcessTime. The call returns an empty result when another chain
        /// is running or when the last finished move has a different AppointmentTourDate. Result
        /// codes 0, 13 and 99 open the move detail page, and the origin events are chained only
        /// when the started move shares the finished move's trip number. Any other code ends the
        /// chain.
        /// </summary>
        private async Task<BEResult> TransitionFromPreStartToStartOAandOD(BEMoveDetail onGoing)
        {            
            var beResult = new BEResult();
            if (isAutoDADInProgress)
            {
                return beResult;
            }

            // Set before the first await so a re-entrant call from another path returns at the
            // check above instead of starting the move twice.
            isAutoDADInProgress = true;
           
            var LastFinishedManualMoveId = _persistentStorageManager.ReadValue<string>("LAST FINISHED MANUAL MOVEID");
            _logger.LogInfo("TransitionFromPreStartToStartOAandOD Auto Start " + onGoing.ExternalMoveId);
            if (!string.IsNullOrEmpty(LastFinishedManualMoveId))
            {
                var lastFinishedMove = _readMove.GetMoveById(LastFinishedManualMoveId);
                if(lastFinishedMove.AppointmentTourDate != onGoing.AppointmentTourDate)
                {
                    isAutoDADInProgress = false;
                    return beResult;
                }
            }
            // StartTheMove is given the OnGoing field, and the stored move is reloaded afterwards
            // because starting it changes its state.
            beResult = await StartTheMove(OnGoing, false);
            OnGoing = _readMove.GetOnGoingMove();
            if (OnGoing == null)
            {
                isAutoDADInProgress = false;
                return beResult;
            }
            switch (beResult.Result)
            {
                case 0:
                case 13:
                case 99:
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        await _navigator.PushAsync<MoveDetailViewModel>((vm) =>
                                    {
                                        vm.DetailGeneral = OnGoing;
                                    });

                    });

                    if (string.IsNullOrEmpty(LastFinishedManualMoveId))
                    {
                        _logger.LogInfo("Return from TransitionFromPreStartToStartOAandOD  - LastFinishedManualMoveId is NULL or Empty ");
                        isAutoDADInProgress = false;
                        return beResult;
                    }
                    var lastFinishedMove = _readMove.GetMoveById(LastFinishedManualMoveId);
                    if (lastFinishedMove != null && onGoing.TripNo == lastFinishedMove.TripNo)
                    {
                       
                        // A reloaded move already past Start, other than PreStart, has an origin
                        // arrival, so the automatic arrival is skipped and the chain ends.
                        if (OnGoing.CurrentState() > MoveStatus.Start && OnGoing.CurrentState() != MoveStatus.PreStart)
                        {
                            _logger.LogInfo("TransitionFromPreStartToStartOAandOD " + OnGoing.ExternalMoveId + " - PAA exists. Auto PAA update cancelled");
                            isAutoDADInProgress = false;
                            return beResult;
                        }
                        else
                        {
                            
                            _logger.LogInfo("TransitionFromPreStartToStartOAandOD Auto PAA " + onGoing.ExternalMoveId);
                            // Sets the origin arrival status to 2 and sends it. IsEventBusy is
                            // then cleared because ADProcessTime below returns early while it is
                            // set, and the origin departure would otherwise be blocked.
                            OnGoing.StatusEventOA = 2;
                            await HandleMoveEventUpdate(OnGoing);
                            MoveHelper.IsEventBusy = false;
                            _logger.LogInfo($"IsEventBusy ({(this)}): {MoveHelper.IsEventBusy}");
                            MessagingCenter.Send<GeofencingMessage>(GeofencingMessage.UpdateUI, "UIUpdate");
                           
                            _logger.LogInfo("TransitionFromPreStartToStartOAandOD Auto PAD " + onGoing.ExternalMoveId);
                            onGoing = _readMove.GetOnGoingMove();
                            if (onGoing == null)
                            {
                                isAutoDADInProgress = false;                                
                                return beResult;
                            }
                            OnGoing.StatusEventOD = 2;
                            // With isAutoOD set, ADProcessTime bypasses its one-minute throttle.
                            // HandleMoveEventUpdate then reports the departure one minute after
                            // the arrival, and clearing isAutoOD there ends the chain.
                            isAutoOD = true;
                            ADProcessTime(onGoing);
                        }
                    }
                    else
                    {
                        isAutoDADInProgress = false;
                    }
                    break;                                                            
                default:
                    isAutoDADInProgress = false;
                    return beResult;
            }
            return beResult;
        }
        

        /// <summary>
        /// Checks the secondary polygon that matches the state: the origin for Start and the
        /// destination for Departure, with none for the other states. When the driver is inside it
        /// and an arrival is pending, PortDetentionAutoWS is launched. If a secondary polygon was
        /// flagged but the current one has fewer than two values, the guard is released and false
        /// is returned.
        /// </summary>
        private bool TriggerSecondaryGeofence(BEMoveDetail OnGoingTemp, Position pointGpsTemp)
        {
            if (verifySecondaryLocationInProcess)
            {
                return false;
            }
            verifySecondaryLocationInProcess = true;
            var geofenceCoordinatesTempTwo = new double[1];
            switch (OnGoingTemp.CurrentState())
            {
                case MoveStatus.Start:
                    geofenceCoordinatesTempTwo = OnGoingTemp.GeofenceSecondaryDataOriginXY;
                    break;

                case MoveStatus.Arrive:
                    geofenceCoordinatesTempTwo = null;
                    break;

                case MoveStatus.Departure:
                    geofenceCoordinatesTempTwo = OnGoingTemp.GeofenceSecondaryDataDestinationXY;
                    break;

                case MoveStatus.End:
                    geofenceCoordinatesTempTwo = null;
                    break;

                case MoveStatus.PreStart:
                    geofenceCoordinatesTempTwo = null;
                    break;
            }

            if (isSecondaryGeofenceOriginExist)
            {
                if (geofenceCoordinatesTempTwo == null || geofenceCoordinatesTempTwo.Length < 2)
                {
                    verifySecondaryLocationInProcess = false;
                    return verifySecondaryLocationInProcess;
                }
            }

            if (isSecondaryGeofenceDestinationExist)
            {
                if (geofenceCoordinatesTempTwo == null || geofenceCoordinatesTempTwo.Length < 2)
                {
                    verifySecondaryLocationInProcess = false;
                    return verifySecondaryLocationInProcess;
                }
            }
            // Only IsGeofencing is used here; unlike the primary check, there is no
            // CheckPointInGeoFence fallback.
            var isInPlace = GeofencingValidator.IsGeofencing(geofenceCoordinatesTempTwo, pointGpsTemp);

            var isArrival = false;
            switch (OnGoingTemp.CurrentState())
            {
                case MoveStatus.Start:
                case MoveStatus.Departure:
                    isArrival = true;
                    break;
            }
            if (isInPlace)
            {
                if (isArrival)
                {
                    // This uses the same newConfirmationDate field as the primary path.
                    // PortDetentionAutoWS reads it before its first await, so the time it reports
                    // is this moment.
                    newConfirmationDate = DateTime.Now;
                    // This is an async void method, so it returns here at its first await. Its own
                    // completion or catch block releases verifySecondaryLocationInProcess.
                    PortDetentionAutoWS();
                }
                else
                {
                    verifySecondaryLocationInProcess = false;
                }
            }

            else
            {
                verifySecondaryLocationInProcess = false;
            }
            return verifySecondaryLocationInProcess;
        }

        /// <summary>
        /// Entry point of an automatic event. It returns while another event update holds
        /// IsEventBusy, and otherwise takes that flag. If isAutoOD is not set and less than a
        /// minute has passed since the last saved event time, it releases both guards and skips.
        /// For example, an event saved 40 seconds earlier gives 0.67 minutes and is skipped; the
        /// next tick, 50 seconds later, sees about 1.5 minutes and proceeds.
        /// </summary>
        void ADProcessTime(BEMoveDetail OnGoingTemp)
        {
            if (MoveHelper.IsEventBusy)
            {
                _logger.LogInfo($"Auto event update blocked. Event update - {OnGoingTemp} is being updated in background");
                verifyLocationInProcess = false;
                return;
            }

            MoveHelper.IsEventBusy = true;
            _logger.LogInfo($"IsEventBusy ({(this)}): {MoveHelper.IsEventBusy}");

            // ShareSaveDateHour is written by HandleMoveEventUpdate after each successful send,
            // and it is what the one-minute throttle below compares against.
            var LastSaveDateHour = _persistentStorageManager.ReadValue<DateTime>("ShareSaveDateHour").ToLocalTime();
            newConfirmationDate = DateTime.Now;
            var isContigousDriver = _persistentStorageManager.ReadValue<bool>("IS_CONTIGUITY_ENFORCED");

            if (isAutoOD)
            {
                
                // The route-selection path and the rail billing path both lead to RailBillingWS.
                // The route screen receives it as ActionRouteSelectionADAuto, so it runs after the
                // driver picks a route.
                IsRequiredObsalia(OnGoingTemp, async () =>
                {
                    // The lambda stays suspended on the lock's PopupClosedTask after pushing the
                    // page that receives the lock, so the callback does not complete until the
                    // page completes it.
                    var popupLock = new PopupLock();
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        await _navigator.PushAsync<SelectRouteViewModel>((x) =>
                        {
                            x.DetailGeneral = OnGoingTemp;
                            x.ActionRouteSelectionADAuto = async () => await RailBillingWS();
                            x._popupLock = popupLock;
                        });
                    });
                    await popupLock.PopupClosedTask;

                }, async () => await RailBillingWS());
            }
            else if ((newConfirmationDate - LastSaveDateHour).TotalMinutes < 1)
            {
                verifyLocationInProcess = false;
                MoveHelper.IsEventBusy = false;
                _logger.LogInfo($"IsEventBusy ({(this)}): {MoveHelper.IsEventBusy}");
            }
            else
            {
                IsRequiredObsalia(OnGoingTemp, async () =>
                {
                    var popupLock = new PopupLock();
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        await _navigator.PushAsync<SelectRouteViewModel>((x) =>
                        {
                            x.DetailGeneral = OnGoingTemp;
                            x.ActionRouteSelectionADAuto = async () => await RailBillingWS();
                            x._popupLock = popupLock;
                        });
                    });
                    await popupLock.PopupClosedTask;
                }, async () => await RailBillingWS());
            }
        }

        /// <summary>
        /// Second stage of the chain. It reloads the move and abandons the chain, releasing all
        /// three guards, when there is no move or the screen is no longer valid. It then lets
        /// IsRequiredEvents choose one of four continuations: the empty container popup, the
        /// equipment popup, the additional information page, or ADAutoWS directly. Each page gets
        /// ADAutoWS for confirmation and ADAutoWSDenied for refusal, so either answer eventually
        /// releases the guards.
        /// </summary>
        private async Task RailBillingWS()
        {
            _logger.LogInfo("RailBillingWS Update start");
            var onGoingTemp = _readMove.GetOnGoingMove();
            if (onGoingTemp == null || !isValidScreen)
            {
                verifyLocationInProcess = false;
                isAutoDADInProgress = false;
                MoveHelper.IsEventBusy = false;
                _logger.LogInfo($"IsEventBusy ({(this)}): {MoveHelper.IsEventBusy}");
                return;
            }

            await IsRequiredEvents(onGoingTemp,
                async () =>
                {
                    var popupLock = new PopupLock();
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        await _navigator.PushPopUpAsync<EquipmentUpdatePopupViewModel>((x) =>
                        {
                            x.DetailGeneral = onGoingTemp;
                            x.Action = async () => await ADAutoWS();
                            x.ActionADAutoDenied = ADAutoWSDenied;
                            x._popupLock = popupLock;
                            x.EquipmentType = ViewConstants.PopupPageType.Empty;
                            x.isPopupAutoDetected = true;
                        });
                    });
                    await popupLock.PopupClosedTask;
                },
                async () =>
                {
                    var popupLock = new PopupLock();
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        await _navigator.PushPopUpAsync<EquipmentUpdatePopupViewModel>((x) =>
                        {
                            x.DetailGeneral = onGoingTemp;
                            x.ActionADAuto = async () => await ADAutoWS();
                            x.ActionADAutoDenied = ADAutoWSDenied;
                            x._popupLock = popupLock;
                            x.EquipmentType = ViewConstants.PopupPageType.Equipment;
                            x.isPopupAutoDetected = true;
                        });
                    });
                    await popupLock.PopupClosedTask;
                },
                async () =>
                {
                    _logger.LogInfo("IsRequiredEvents - RailBilling update1");
                    var popupLock = new PopupLock();
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        await _navigator.PushAsync<SendAdditionalInformationViewModel>((x) =>
                        {
                            x.DetailGeneral = onGoingTemp;
                            x.ActionADAuto = async () => await ADAutoWS();
                            x.ActionADAutoDenied = ADAutoWSDenied;
                            x._popupLock = popupLock;
                        });
                    });
                    await popupLock.PopupClosedTask;
                    _logger.LogInfo("IsRequiredEvents - RailBilling update1 end");
                },
                async () =>
                {
                    // Direct path. After ADAutoWS returns, the guards are released unless a
                    // finish-and-start chain is still running, which then owns them.
                    await ADAutoWS();
                    if (!isAutoDADInProgress)
                    {
                        MoveHelper.IsEventBusy = false;
                        _logger.LogInfo($"IsEventBusy ({(this)}): {MoveHelper.IsEventBusy}");
                        verifyLocationInProcess = false;
                    }
                }
                );
        }

        /// <summary>
        /// Decides what must be collected before the automatic event is sent. States ordered below
        /// Arrive and PreStart go straight to gotoAD. Otherwise a pool event needs an empty
        /// container, a rail-billing move may need billing or damage data, and other moves, except
        /// load types "B" and "BT", need container, chassis, temperature or seal data. Missing data
        /// is sent from local values when possible, and otherwise the matching page is opened.
        /// </summary>
        private async Task IsRequiredEvents(BEMoveDetail _moveDetailGeneral,
            Action goToEmptyContainer, Action goToContainerChassis, Action goToRailBilling, Action gotoAD)
        {
            if (_moveDetailGeneral.CurrentState() < MoveStatus.Arrive)
            {
                gotoAD();
                verifyLocationInProcess = false;
                return;
            }
            else if (_moveDetailGeneral.CurrentState() == MoveStatus.PreStart)
            {
                gotoAD();
                return;
            }


            // A pool event needs an empty container number. A number saved locally is sent through
            // EmptyContainerUpdate, which calls ADAutoWS on success. When no number is saved at
            // all, the empty container popup opens.
            if (_moveDetailGeneral.CheckPoolEvent())
            {

                var emptyContainer = _moveDetailGeneral.GetEmptyContainerNumber();
                if (string.IsNullOrEmpty(emptyContainer))
                {
                    if (!string.IsNullOrEmpty(_moveDetailGeneral.LocalEmptyContainer))
                    {
                        emptyContainer = _moveDetailGeneral.GetLocalEmptyContainerNumber();
                        EmptyContainerNumber = emptyContainer;
                        await EmptyContainerUpdate(_moveDetailGeneral);
                    }
                    else
                    {
                        Device.BeginInvokeOnMainThread(() => goToEmptyContainer());
                    }
                }
                else
                {
                    gotoAD();
                }
            }
            else if (_moveDetailGeneral.RequiresRailBilling)
            {
                // For rail-billing moves at Arrive with billing still pending, the driver is asked
                // to continue to the billing page. Declining releases the tick guard.
                if (_moveDetailGeneral.EnterRailBillingSaved == (int)RailBillingStatus.Pending &&
                    _moveDetailGeneral.CurrentState() == MoveStatus.Arrive)
                {
                    //If port billing's container sequence value is 0, it means the trip number is invalid, hence generate the error message and wait for the user to continue.
                    if (_moveDetailGeneral.Container_Seq != 0)
                    {
                        Device.BeginInvokeOnMainThread(async () =>
                        {
                            bool isContinue = await ShowYesNoAlert(AppResources.error, AppResources.billingInfoNeeded);
                            if (isContinue)
                            {
                                goToRailBilling();
                            }
                            else
                            {
                                verifyLocationInProcess = false;
                            }
                        });
                    }
                    else
                    {
                        // Container_Seq of zero shows an error chosen by whether the user is an RO
                        // user, and the tick guard is released only after the alert is answered.
                        userData = _userRepository.FindByKey("UserName");
                        Device.BeginInvokeOnMainThread(async () =>
                        {
                            await ShowYesNoAlert(AppResources.error, userData.IsROUser ? AppResources.ro_send_additional_error_container_seq : AppResources.send_additional_error_container_seq);
                            verifyLocationInProcess = false;
                        });
                    }
                }
                else if (_moveDetailGeneral.CurrentState() == MoveStatus.End && _moveDetailGeneral.ContainerChassisDamageRequested == (int)ContainerChassisStatus.Pending && _moveDetailGeneral.IsDamageStatusMandatory)
                {
                    Device.BeginInvokeOnMainThread(() => goToContainerChassis());
                }
                else
                {
                    gotoAD();
                }
            }
            else 
            {
                // These local size and type values decide whether a chassis counts as present and
                // whether temperature is required.
                var containerSize = _moveDetailGeneral.GetLocalContainerSize();
                var containerType = _moveDetailGeneral.GetLocalContainerType();


                if (!string.Equals(_moveDetailGeneral.LoadType, "B") && !string.Equals(_moveDetailGeneral.LoadType, "BT"))
                {
                    var containerNumber = _moveDetailGeneral.GetContainerNumber();
                    var chassisNumber = _moveDetailGeneral.GetChassisNumber();
                    var IsContainerInfoAvailable = false;
                    var IsChassisInfoAvailable = false;
                    if (!string.IsNullOrEmpty(containerNumber))
                    {
                        IsContainerInfoAvailable = true;
                    }
                    // A chassis counts as available when the move has a chassis number, or when
                    // the container is size "53" with type "TR", or has type "TRL" at any size.
                    // For example, "53" with "TR" and no chassis counts as available, while "40"
                    // with "TR" does not.
                    if (!string.IsNullOrEmpty(chassisNumber))
                    {
                        IsChassisInfoAvailable = true;
                    }
                    else
                    if (!string.IsNullOrEmpty(containerSize) && !string.IsNullOrEmpty(containerType))
                    {
                        if ((containerSize == "53" && containerType == "TR") || containerType == "TRL")
                        {
                            IsChassisInfoAvailable = true;
                        }
                        else
                        {
                            IsChassisInfoAvailable = false;
                        }
                    }
                    else
                        IsChassisInfoAvailable = false;

                    var IsDataMissing = false;
                    string errorMessage = "";
                    // Load types "C" and "CHOW" need only a chassis, while "L", "LD", "E" and "MT"
                    // need both a container and a chassis. Any other load type is treated as
                    // complete at this step. The message wording depends on whether the user is an
                    // RO user.
                    if (string.Equals(_moveDetailGeneral.LoadType, "C") || string.Equals(_moveDetailGeneral.LoadType, "CHOW"))
                    {
                        IsDataMissing = !IsChassisInfoAvailable;
                        userData = _userRepository.FindByKey("UserName");
                        if (!userData.IsROUser)
                        {
                            errorMessage = AppResources.chassisRequired;                            
                        }
                        else
                        {
                            errorMessage = AppResources.ro_chassisRequired;
                        }
                    }
                    else if (string.Equals(_moveDetailGeneral.LoadType, "L") || string.Equals(_moveDetailGeneral.LoadType, "LD") || string.Equals(_moveDetailGeneral.LoadType, "E") || string.Equals(_moveDetailGeneral.LoadType, "MT"))
                    {
                        IsDataMissing = !IsContainerInfoAvailable || !IsChassisInfoAvailable;

                        userData = _userRepository.FindByKey("UserName");
                        if (!userData.IsROUser)
                        {
                            errorMessage = AppResources.containerChassisNumberRequired;
                        }
                        else
                        {
                            errorMessage = AppResources.ro_containerChassisNumberRequired;
                        }
                    }

                    // When the equipment is otherwise complete and the container type is known,
                    // containers whose type is in the listed temperature-controlled set also need
                    // a temperature and a unit. A "53" "TR" or "TRL" unit is exempt. For example,
                    // a type equal to CONTAINER_TYPE_RE with a temperature but no unit counts as
                    // missing.
                    if (!IsDataMissing && !string.IsNullOrEmpty(containerType))
                    {
                        if (string.Equals(containerSize, "53") && (containerType == "TR" || containerType == "TRL"))
                        {
                            // nothing
                        }
                        else
                        {
                            if (containerType == ViewConstants.CONTAINER_TYPE_DH || containerType == ViewConstants.CONTAINER_TYPE_DR || containerType == ViewConstants.CONTAINER_TYPE_HR || containerType == ViewConstants.CONTAINER_TYPE_RE || containerType == ViewConstants.RO_CONTAINER_TYPE_REEFER_RFR || containerType == ViewConstants.RO_CONTAINER_TYPE_REEFER_R96)
                            {
                                IsDataMissing = string.IsNullOrEmpty(_moveDetailGeneral.Container_Temp) || string.IsNullOrEmpty(_moveDetailGeneral.Container_Temp_Unit);

                            }
                        }
                    }

                    if (!IsDataMissing)
                    {
                        // Load type "LD" additionally needs seal numbers before the event can go
                        // out.
                        if (string.Equals(_moveDetailGeneral.LoadType, "LD"))
                        {
                            IsDataMissing = String.IsNullOrEmpty(_moveDetailGeneral.SealNumbers);
                        }
                    }

                    if (IsDataMissing)
                    {
                        // Missing data is filled from locally saved values when both container and
                        // chassis are available, either confirmed or local, and the load type is
                        // not "C". The local values are copied into the staging properties and
                        // sent with EquipmentUpdate. For the four DH, DR, HR and RE types, a local
                        // temperature and unit are also needed; without them the page opens
                        // instead.
                        if (!string.Equals(_moveDetailGeneral.LoadType, "C") && (!string.IsNullOrEmpty(_moveDetailGeneral.LocalContainerNumber) || IsContainerInfoAvailable) && (!string.IsNullOrEmpty(_moveDetailGeneral.LocalChassisNumber) || IsChassisInfoAvailable))
                        {
                            ContainerNumber = _moveDetailGeneral.GetLocalContainerNumber();
                            ChassisNumber = _moveDetailGeneral.GetLocalChassisNumber();
                            SealNumbers = _moveDetailGeneral.GetLocalSealNumber();
                            if (containerType.Equals(ViewConstants.CONTAINER_TYPE_DH) ||
                                containerType.Equals(ViewConstants.CONTAINER_TYPE_DR) ||
                                containerType.Equals(ViewConstants.CONTAINER_TYPE_HR) ||
                                containerType.Equals(ViewConstants.CONTAINER_TYPE_RE))
                            {
                                if (!string.IsNullOrEmpty(_moveDetailGeneral.LocalTemperature) && !string.IsNullOrEmpty(_moveDetailGeneral.LocalTemperatureUnit))
                                {
                                    Temperature = _moveDetailGeneral.LocalTemperature;
                                    TemperatureUnit = _moveDetailGeneral.LocalTemperatureUnit;

                                    if (!await EquipmentUpdate(_moveDetailGeneral))
                                    {
                                        // A false result means EquipmentUpdate's failure callback
                                        // has already released the guards and shown an alert, so
                                        // the chain stops here.
                                        return;
                                    }
                                }
                                else
                                {
                                    Device.BeginInvokeOnMainThread(() => goToContainerChassis());
                                    return;
                                }
                            }
                            else
                            {
                                if (!await EquipmentUpdate(_moveDetailGeneral))
                                {
                                    return;
                                }
                            }
                        }
                        else if (string.Equals(_moveDetailGeneral.LoadType, "C") && !string.IsNullOrEmpty(_moveDetailGeneral.LocalChassisNumber))
                        {
                            ContainerNumber = string.Empty;
                            ChassisNumber = _moveDetailGeneral.GetLocalChassisNumber();
                            if (!await EquipmentUpdate(_moveDetailGeneral))
                            {
                                return;
                            }
                        }
                        else
                        {
                            Device.BeginInvokeOnMainThread(() => goToContainerChassis());
                            return;
                        }
                    }

                    // Once equipment is complete or has just been sent, a mandatory pending damage
                    // report at End still routes to the page; otherwise the event is sent.
                    if (_moveDetailGeneral.CurrentState() == MoveStatus.End && _moveDetailGeneral.ContainerChassisDamageRequested == (int)ContainerChassisStatus.Pending && _moveDetailGeneral.IsDamageStatusMandatory)
                    {
                        Device.BeginInvokeOnMainThread(() => goToContainerChassis());
                    }
                    else
                    {
                        gotoAD();
                    }
                }
                else
                {
                    gotoAD();
                }
            }
        }

        /// <summary>
        /// Final stage. It reloads the move and, depending on its state, sets the matching status
        /// to 2 and sends it: Start sends the origin arrival, Arrive the origin departure,
        /// Departure the destination arrival, and End the destination departure. PreStart leads to
        /// an automatic start. It then raises ScreenRefresh with the matching message and releases
        /// the guards unless a chain is still running.
        /// </summary>
        private async Task ADAutoWS()
        {
            _logger.LogInfo("ADAutoWS - event update start");
            var onGoingTemporal = _readMove.GetOnGoingMove();
            if (onGoingTemporal == null)
            {
                verifyLocationInProcess = false;
                isAutoDADInProgress = false;
                MoveHelper.IsEventBusy = false;
                _logger.LogInfo($"IsEventBusy ({(this)}): {MoveHelper.IsEventBusy}");
                return;
            }

            var IsAutoFinishMove = false;
            // The refresh message defaults to UpdateArrival and is switched by the state branches
            // below. The destination departure without a chain is reported as AutoFinishMove
            // instead.
            var updateArrival = GeofencingMessage.UpdateArrival;
            Logger.Current.LogInfo($"Auto Event Update from GeofenceTallavio : Event is {onGoingTemporal.CurrentState()}");
            switch (onGoingTemporal.CurrentState())
            {
                case MoveStatus.Start:
                    onGoingTemporal.StatusEventOA = 2;
                    await HandleMoveEventUpdate(onGoingTemporal);
                    break;
                case MoveStatus.Arrive:
                    onGoingTemporal.StatusEventOD = 2;
                    updateArrival = GeofencingMessage.UpdateDeparture;
                    await HandleMoveEventUpdate(onGoingTemporal);
                    break;
                case MoveStatus.Departure:
                    onGoingTemporal.StatusEventDA = 2;
                    await HandleMoveEventUpdate(onGoingTemporal);
                    break;
                case MoveStatus.End:
                    onGoingTemporal.StatusEventDD = 2;
                    var isContigousDriver = _persistentStorageManager.ReadValue<bool>("IS_CONTIGUITY_ENFORCED");
                    // This reduces to: contiguity enforced, or the move has a trip number. In that
                    // case HandleAutoDADforRO sends the departure, finishes the move and may start
                    // the next one. A result of 1 releases the guards and sends
                    // StartFailedUpdateUI.
                    if (isContigousDriver || (!isContigousDriver && !string.IsNullOrEmpty(onGoingTemporal.TripNo)))
                    {
                        updateArrival = GeofencingMessage.AutoStartNextMove;
                        var resp = await HandleAutoDADforRO(onGoingTemporal);
                        if (resp.Result == 1)
                        {
                            _logger.LogInfo("Start move failed from HandleAutoDADforRO(). Result is " + resp.ResultMessage);
                            verifyLocationInProcess = false;
                            isAutoDADInProgress = false;
                            MoveHelper.IsEventBusy = false;
                            _logger.LogInfo($"IsEventBusy ({(this)}): {MoveHelper.IsEventBusy}");
                            MessagingCenter.Send<GeofencingMessage>(GeofencingMessage.StartFailedUpdateUI, "StartFailedUpdateUI");
                            return;
                        }
                    }
                    else
                    {
                        await HandleMoveEventUpdate(onGoingTemporal);
                        IsAutoFinishMove = true;
                    }
                    break;
                case MoveStatus.PreStart:
                    // The automatic start happens only after the driver has been inside the origin
                    // fence and the latest test found them outside, meaning they have left.
                    if (onGoingTemporal.PresentInOriginGeofence && !isInPlace)
                    {
                        var resp = await TransitionFromPreStartToStartOAandOD(onGoingTemporal);
                        if (resp.Result == 1)
                        {
                            _logger.LogInfo("Start move of " + onGoingTemporal.ExternalMoveId + " is failed from TransitionFromPreStartToStartOAandOD(). Result is " + resp.ResultMessage);
                            verifyLocationInProcess = false;
                            isAutoDADInProgress = false;
                            MoveHelper.IsEventBusy = false;
                            _logger.LogInfo($"IsEventBusy ({(this)}): {MoveHelper.IsEventBusy}");
                            return;
                        }
                        else
                        {
                            // Clearing the stored id makes PreStartNextMove return null, so the
                            // same finished move does not cause another pre-start.
                            _persistentStorageManager.AddValue<string>("LAST FINISHED MANUAL MOVEID", string.Empty);
                            updateArrival = GeofencingMessage.UpdateDeparture;
                        }
                    }
                    break;
            }

            _logger.LogInfo("ADAutoWS - event update end1");
            
            _logger.LogInfo("+++++++++++++++++OnScreenRefresh START");
            OnScreenRefresh(IsAutoFinishMove ? GeofencingMessage.AutoFinishMove : updateArrival);
            _logger.LogInfo("++++++++++++++++++OnScreenRefresh END");
           
            if (!isAutoDADInProgress)
            {
                verifyLocationInProcess = false;
                MoveHelper.IsEventBusy = false;
                _logger.LogInfo($"IsEventBusy ({(this)}): {MoveHelper.IsEventBusy}");
            }
            _logger.LogInfo("ADAutoWS - event update end2");
        }

        /// <summary>
        /// Sends one arrival or departure event. The move is saved first, so the status flag set by
        /// the caller is stored even if the call fails. The request is built from the repository's
        /// dwell-time data and newConfirmationDate. Result 1 shows an alert. Results 0, 99, 101 and
        /// 102 reload the move, store ShareSaveDateHour, stamp the confirmed time for its state and
        /// save it. Any other code is logged as an error.
        /// </summary>
        private async Task HandleMoveEventUpdate(BEMoveDetail onGoingTemporal)
        {
            _logger.LogInfo($"Move event Update start");
            _readMove.UpdateMove(onGoingTemporal);
            var dateActivity = newConfirmationDate.ToString("yyyyMMdd");
            var hourActivity = newConfirmationDate.ToString("HH:mm:ss");
            BEArrivalDeparture beArrivalDeparture = new BEArrivalDeparture();

            SendArrivalDepartureTask sendArrivalDepartureTask = new SendArrivalDepartureTask();
            _webServiceCallingInfomationProvider.FillTaskDefinition<SendArrivalDepartureTask>(ref sendArrivalDepartureTask);

            sendArrivalDepartureTask.ArrivalDeparture = beArrivalDeparture;
            // ArrivalDeparture is replaced by the repository's dwell-time object, built for the
            // confirmation time formatted as MM/dd/yyyy HH:mm. The fields below are then set on
            // that object.
            sendArrivalDepartureTask.ArrivalDeparture = _readMove.GetDwellTimeBEArrivalDeparture(onGoingTemporal, newConfirmationDate.ToString("MM/dd/yyyy HH:mm"));
            sendArrivalDepartureTask.ArrivalDeparture.MoveId = onGoingTemporal.MoveId;
            sendArrivalDepartureTask.ArrivalDeparture.ExternalMoveId = onGoingTemporal.ExternalMoveId;
            sendArrivalDepartureTask.ArrivalDeparture.ActivityDate = dateActivity;
            // An automatic origin departure is reported one minute after the confirmation time
            // unless isAutoCopyPAA is set. For example, 14:05:30 becomes "14:06:30", while with
            // the copy flag it stays "14:05:30".
            if (isAutoOD && onGoingTemporal.CurrentState() == MoveStatus.Arrive && isAutoCopyPAA)
            {
                hourActivity = newConfirmationDate.ToString("HH:mm:ss");
            }
            else if (isAutoOD && onGoingTemporal.CurrentState() == MoveStatus.Arrive)
            {
                hourActivity = newConfirmationDate.AddMinutes(1).ToString("HH:mm:ss");
            }
            sendArrivalDepartureTask.ArrivalDeparture.ActivityTime = hourActivity;
            sendArrivalDepartureTask.ArrivalDeparture.ActivityTimeZone = sendArrivalDepartureTask.Timezone;
            sendArrivalDepartureTask.ArrivalDeparture.ArriveDepartIndicator = onGoingTemporal.GetMoveArrivalDepartureIndicator();
            sendArrivalDepartureTask.ArrivalDeparture.OriginDestinationIndicator = onGoingTemporal.GetMoveOriginDestinationIndicator();
            sendArrivalDepartureTask.ArrivalDeparture.CustomerSignerName = string.Empty;
            sendArrivalDepartureTask.ArrivalDeparture.Signature = 0;
            sendArrivalDepartureTask.ArrivalDeparture.LateReasonCode = string.Empty;
            sendArrivalDepartureTask.ActivityCode = ActivityCode.GetActivityName(CodeUtils.ADType.AD, onGoingTemporal.GetActivityCode());
            sendArrivalDepartureTask.ExternalMoveId = onGoingTemporal.ExternalMoveId;

            var resp = await TaskManager.Current.TryExecuteOnline<BEResult>(sendArrivalDepartureTask);
            // An expired session here only raises the background flag in LoginHelper, and the
            // result is still processed below.
            if (SessionHelper.SessionExpiryValidator(resp))
            {
                Logger.Current.LogInfo("SessionExpired from ADAutoWS: ");
                LoginHelper.isSessionExpiredInBackground = true;
            }
            var IsAdditionalInformationAvailable = false;
            _logger.LogInfo($"Event Update {onGoingTemporal.ExternalMoveId}:{resp.Result}");
            switch (resp.Result)
            {
                case 1:
                    ShowSnapAlert(AppResources.error, resp.ResultMessage, 10000);
                    break;
                case 0:
                case 99:
                case 101:
                case 102:
                    _logger.LogInfo($"HandleMoveEventUpdate :: {onGoingTemporal.GetMoveOriginDestinationIndicator() + onGoingTemporal.GetMoveArrivalDepartureIndicator()} :: {resp.Result} :: {resp.ResultMessage}");
                    // Reloads the stored move after the call, so the time stamps are applied to
                    // the latest saved copy and selected by its current state.
                    onGoingTemporal = _readMove.GetOnGoingMove();
                    if (onGoingTemporal == null)
                    {
                        verifyLocationInProcess = false;
                        isAutoDADInProgress = false;
                        MoveHelper.IsEventBusy = false;
                        _logger.LogInfo($"IsEventBusy ({(this)}): {MoveHelper.IsEventBusy}");
                        return;
                    }

                    // This stored time is what ADProcessTime's one-minute throttle compares
                    // against.
                    _persistentStorageManager.AddValue<DateTime>("ShareSaveDateHour", newConfirmationDate);
                    switch (onGoingTemporal.CurrentState())
                    {
                        case MoveStatus.Start:
                            onGoingTemporal.OriginArrivalDateCopy = newConfirmationDate.ToString("MM/dd/yyyy HH:mm");
                            onGoingTemporal.TimeArrivalOrig = newConfirmationDate.ToString("MM/dd/yyyy HH:mm");
                            onGoingTemporal.ArrivalOrigConfirmed = true;
                            onGoingTemporal.ArrivalOrigType = 2;
                            onGoingTemporal.OriginArrivalTimeRequested = false;

                            _logger.LogInfo($"Event Update {onGoingTemporal.ExternalMoveId} :OA");
                            break;
                        case MoveStatus.Arrive:
                            onGoingTemporal.OriginDepartureDateCopy = newConfirmationDate.ToString("MM/dd/yyyy HH:mm");
                            // On an automatic departure without the copy flag, the departure time
                            // is one minute after the confirmation, matching the time sent in the
                            // request. Clearing isAutoOD and isAutoDADInProgress here ends the
                            // finish-and-start chain.
                            if(isAutoOD && !isAutoCopyPAA)
                            {
                                onGoingTemporal.TimeDepartureOrig = newConfirmationDate.AddMinutes(1).ToString("MM/dd/yyyy HH:mm");
                                isAutoOD = false;
                                isAutoDADInProgress = false;
                            }
                            else
                            {
                                onGoingTemporal.TimeDepartureOrig = newConfirmationDate.ToString("MM/dd/yyyy HH:mm");                               
                            }
                            onGoingTemporal.DepartureOrigConfirmed = true;
                            onGoingTemporal.DepartureOrigType = 2;
                            onGoingTemporal.OriginDepartTimeRequested = false;
                            onGoingTemporal.IsDetentioneSignatureVisible = false;
                            _logger.LogInfo($"Event Update {onGoingTemporal.ExternalMoveId} :OD");
                            var beInformation = _sendRailBillingRepository.FetchRailBillingDetails(onGoingTemporal);
                            // Saved rail billing details for an RO user are sent after the origin
                            // departure, once the move is saved, when EnterRailBillingSaved is 1.
                            if (userData.IsROUser && onGoingTemporal.EnterRailBillingSaved == 1 && beInformation != null)
                            {
                                IsAdditionalInformationAvailable = true;
                                _logger.LogInfo($"Rail Billing for {onGoingTemporal.ExternalMoveId} required.");
                            }
                            break;
                        case MoveStatus.Departure:
                            onGoingTemporal.DestinationArrivalDateCopy = newConfirmationDate.ToString("MM/dd/yyyy HH:mm");
                            onGoingTemporal.TimeArrivalDest = newConfirmationDate.ToString("MM/dd/yyyy HH:mm");
                            onGoingTemporal.ArrivalDestConfirmed = true;
                            onGoingTemporal.ArrivalDestType = 2;
                            onGoingTemporal.DestinationArrivalTimeRequested = false;
                            _logger.LogInfo($"Event Update {onGoingTemporal.ExternalMoveId} :DA");
                            break;
                        case MoveStatus.End:
                            onGoingTemporal.DestinationDepartureDateCopy = newConfirmationDate.ToString("MM/dd/yyyy HH:mm");
                            onGoingTemporal.TimeDepartureDest = newConfirmationDate.ToString("MM/dd/yyyy HH:mm");
                            onGoingTemporal.DepartureDestConfirmed = true;
                            onGoingTemporal.DepartureDestType = 2;
                            onGoingTemporal.DestinationEndTimeRequested = false;
                            onGoingTemporal.IsDetentioneSignatureVisible = false;
                            _logger.LogInfo($"Event Update {onGoingTemporal.ExternalMoveId} :DD");
                            break;
                    }

                    _readMove.UpdateMove(onGoingTemporal);
                    _logger.LogInfo($"Event Update {onGoingTemporal.ExternalMoveId} saved");

                    if (IsAdditionalInformationAvailable)
                    {
                        await SendAdditionalInformationWS(onGoingTemporal);
                    }
                    break;
                default:
                    _logger.LogError("HandleMoveEventUpdate:" + AppResources.error_unrecognized + resp.Result);
                    break;
            }
            _logger.LogInfo($"Move event Update end");
        }

        /// <summary>
        /// Sends the destination departure, refreshes the UI, finishes the move and looks up the
        /// next one in sequence. If that move has a different AppointmentTourDate, the chain stops.
        /// If it shares a non-empty trip number, it is started and its origin arrival is sent or
        /// copied, and the departure is handed to ADProcessTime. Otherwise a contiguous driver only
        /// gets the next move started.
        /// </summary>
        private async Task<BEResult> HandleAutoDADforRO(BEMoveDetail onGoingTemporal)
        {
            var beResult = new BEResult();

            // A chain that is already running makes this call return an empty result, which
            // ADAutoWS does not treat as a failure since only Result 1 is.
            if (isAutoDADInProgress)
            {                
                return beResult;
            }
            isAutoDADInProgress = true;
            onGoingTemporal.StatusEventDD = 2;
            _logger.LogInfo("Auto DD " + onGoingTemporal.ExternalMoveId);
            await HandleMoveEventUpdate(onGoingTemporal);
            MessagingCenter.Send<GeofencingMessage>(GeofencingMessage.UpdateUI, "UIUpdate");
            onGoingTemporal = _readMove.GetOnGoingMove();
            if (onGoingTemporal == null)
            {
                isAutoDADInProgress = false;
                return beResult;
            }
            _logger.LogInfo("Auto Finish " + onGoingTemporal.ExternalMoveId);
            // The move is reloaded before FinishMove because the departure update may have changed
            // the stored copy.
            await FinishMove(onGoingTemporal);

            _logger.LogInfo("Finish move completed - Geofence");
            var nextMoveInSeq = _readMove.GetNextMoveAsPerSequence(onGoingTemporal);
            if (nextMoveInSeq != null && onGoingTemporal.AppointmentTourDate != nextMoveInSeq.AppointmentTourDate)
            {
                isAutoDADInProgress = false;
                return beResult;
            }

            if (nextMoveInSeq != null && !string.IsNullOrEmpty(nextMoveInSeq.TripNo) && onGoingTemporal.TripNo == nextMoveInSeq.TripNo)
            {

                _logger.LogInfo("Auto Start " + nextMoveInSeq.ExternalMoveId);
                beResult = await StartTheMove(nextMoveInSeq, false);
                _logger.LogInfo("Start move WS completed - Geofence");
                nextMoveInSeq = _readMove.GetOnGoingMove();
                if (nextMoveInSeq == null)
                {
                    isAutoDADInProgress = false;
                    return beResult;
                }                    
                Device.BeginInvokeOnMainThread(async () =>
                {
                    await _navigator.PushAsync<MoveDetailViewModel>((vm) =>
                    {
                        vm.DetailGeneral = nextMoveInSeq;
                    });

                });                

                switch (beResult.Result)
                {
                    case 0:
                    case 13:
                    case 99:
                        _logger.LogInfo("Start move updated - Geofence");
                        if (!string.IsNullOrEmpty(nextMoveInSeq.TripNo) && onGoingTemporal.TripNo == nextMoveInSeq.TripNo)
                        {
                            // If the started move is already past Start, other than PreStart, and
                            // has no OriginArrivalDate, the chain ends. If it has one,
                            // isAutoCopyPAA is set instead, so the following automatic departure
                            // keeps the confirmation time unshifted.
                            if (nextMoveInSeq.CurrentState() > MoveStatus.Start && nextMoveInSeq.CurrentState() != MoveStatus.PreStart)
                            {
                                isAutoDADInProgress = false;
                                if (string.IsNullOrEmpty(nextMoveInSeq.OriginArrivalDate))
                                {
                                    _logger.LogInfo("HandleAutoDADforRO " + nextMoveInSeq.ExternalMoveId + " - PAA exists. Auto PAA update cancelled");
                                    return beResult;
                                }
                                else
                                {
                                    _logger.LogInfo("HandleAutoDADforRO " + nextMoveInSeq.ExternalMoveId + " - PAA exists. Auto PAA update cancelled");

                                    _logger.LogInfo("HandleAutoDADforRO " + nextMoveInSeq.ExternalMoveId + " - PAA exists. Auto copy happened");
                                    newConfirmationDate = DateTime.Now;
                                    isAutoCopyPAA = true;
                                    MoveHelper.IsEventBusy = false;
                                    _logger.LogInfo($"IsEventBusy ({(this)}): {MoveHelper.IsEventBusy}");
                                    MessagingCenter.Send<GeofencingMessage>(GeofencingMessage.UpdateUI, "UIUpdate");
                                }

                            }
                            else
                            {
                                    _logger.LogInfo("Auto PAA " + nextMoveInSeq.ExternalMoveId);
                                    newConfirmationDate = DateTime.Now;
                                    nextMoveInSeq.StatusEventOA = 2;
                                    await HandleMoveEventUpdate(nextMoveInSeq);
                                    // IsEventBusy is cleared after the arrival so that
                                    // ADProcessTime further down is not blocked by the flag this
                                    // chain holds.
                                    MoveHelper.IsEventBusy = false;
                                    _logger.LogInfo($"IsEventBusy ({(this)}): {MoveHelper.IsEventBusy}");
                                    MessagingCenter.Send<GeofencingMessage>(GeofencingMessage.UpdateUI, "UIUpdate");
                                    _logger.LogInfo("Auto PAA completed - Geofence");
                            }

                            _logger.LogInfo("Auto PAD1 " + nextMoveInSeq.ExternalMoveId);
                            nextMoveInSeq = _readMove.GetOnGoingMove();
                            if (nextMoveInSeq == null)
                            {
                                isAutoDADInProgress = false;
                                return beResult;
                            }                            
                            // Sets the origin departure status and isAutoOD before ADProcessTime,
                            // which then skips its throttle and proceeds to IsRequiredObsalia and
                            // RailBillingWS.
                            nextMoveInSeq.StatusEventOD = 2;
                            isAutoOD = true;
                            _logger.LogInfo("Start move -ADProcessTime - start - Geofence");
                            ADProcessTime(nextMoveInSeq);
                            _logger.LogInfo("Start move -ADProcessTime - end - Geofence");
                        }
                        _logger.LogInfo("AutoDAD - Geofence");                   
                        break;
                    default:
                        isAutoDADInProgress = false;
                        return beResult;
                }                
            }
            else
            {
                var isContigousDriver = _persistentStorageManager.ReadValue<bool>("IS_CONTIGUITY_ENFORCED");
                if (isContigousDriver && nextMoveInSeq!=null)
                {
                    _logger.LogInfo("Only Auto Start " + nextMoveInSeq.ExternalMoveId+ " for Contiguous user");
                    beResult = await StartTheMove(nextMoveInSeq, false);                    
                    nextMoveInSeq = _readMove.GetOnGoingMove();
                    if (nextMoveInSeq == null)
                    {
                        isAutoDADInProgress = false;
                        return beResult;
                    }                      
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        await _navigator.PushAsync<MoveDetailViewModel>((vm) =>
                        {
                            vm.DetailGeneral = nextMoveInSeq;
                        });

                    });                                        
                    _logger.LogInfo("Only Auto Start - Start move WS completed - Geofence");
                }

                // IS_MOVE_ALREADY_FINISHED is stored when no next move was auto-started here:
                // either contiguity is off, or it is on but there is no next move.
                if (!isContigousDriver || (isContigousDriver && nextMoveInSeq==null))
                {
                    _persistentStorageManager.AddValue<bool>("IS_MOVE_ALREADY_FINISHED", true);
                }
                isAutoDADInProgress = false;
                return beResult;
            }
            return beResult;
        }

        /// <summary>
        /// Refusal callback given to the auto-detected popups and pages. It releases every guard of
        /// the chain and sets isValidScreen back to true, so the next tick can run.
        /// </summary>
        private void ADAutoWSDenied()
        {
            verifyLocationInProcess = false;
            isAutoDADInProgress = false;
            MoveHelper.IsEventBusy = false;
            _logger.LogInfo($"IsEventBusy ({(this)}): {MoveHelper.IsEventBusy}");
            isValidScreen = true;
        }

        /// <summary>
        /// Reports a port detention arrival for the secondary fence. It sets StatusEventOAI_Auto or
        /// StatusEventDAI_Auto to 2 for Start or Departure and saves the move. It then sends the
        /// activity "PortDetentionAuto" with the time from newConfirmationDate, and shows an alert
        /// for results 1, 101, 102 and unknown codes. The catch matters because an exception
        /// leaving an async void method is not passed back to the caller.
        /// </summary>
        private async void PortDetentionAutoWS()
        {
            try
            {
                var onGoingTemporal = _readMove.GetOnGoingMove();
                if (onGoingTemporal == null)
                {
                    verifySecondaryLocationInProcess = false;
                    return;
                }
                switch (onGoingTemporal.CurrentState())
                {
                    case MoveStatus.Start:
                        onGoingTemporal.StatusEventOAI_Auto = 2;
                        break;

                    case MoveStatus.Departure:
                        onGoingTemporal.StatusEventDAI_Auto = 2;
                        break;
                }

                // The status is saved before the call, so IsPortDetentionCheckRequired sees the
                // new value on later ticks even if the request fails.
                _readMove.UpdateMove(onGoingTemporal);

                var dateActivity = newConfirmationDate.ToString("yyyyMMdd");
                var hourActivity = newConfirmationDate.ToString("HH:mm:ss");

                BEArrivalDeparture beArrivalDeparture = new BEArrivalDeparture();
                UpdatePortDetentionArrivalAutoTask updatePortDetentionArrivalAutoTask = new UpdatePortDetentionArrivalAutoTask();
                _webServiceCallingInfomationProvider.FillTaskDefinition<UpdatePortDetentionArrivalAutoTask>(ref updatePortDetentionArrivalAutoTask);

                updatePortDetentionArrivalAutoTask.ArrivalDeparture = beArrivalDeparture;
                updatePortDetentionArrivalAutoTask.ArrivalDeparture.MoveId = onGoingTemporal.MoveId;
                updatePortDetentionArrivalAutoTask.ArrivalDeparture.ExternalMoveId = onGoingTemporal.ExternalMoveId;
                updatePortDetentionArrivalAutoTask.ArrivalDeparture.ActivityDate = dateActivity;
                updatePortDetentionArrivalAutoTask.ArrivalDeparture.ActivityTime = hourActivity;
                updatePortDetentionArrivalAutoTask.ArrivalDeparture.ActivityTimeZone = updatePortDetentionArrivalAutoTask.Timezone;
                updatePortDetentionArrivalAutoTask.ArrivalDeparture.ArriveDepartIndicator = onGoingTemporal.GetMoveArrivalDepartureIndicator();
                updatePortDetentionArrivalAutoTask.ArrivalDeparture.OriginDestinationIndicator = onGoingTemporal.GetMoveOriginDestinationIndicator();
                updatePortDetentionArrivalAutoTask.ArrivalDeparture.CustomerSignerName = string.Empty;
                updatePortDetentionArrivalAutoTask.ArrivalDeparture.Signature = 0;
                updatePortDetentionArrivalAutoTask.ArrivalDeparture.LateReasonCode = string.Empty;
                updatePortDetentionArrivalAutoTask.ActivityCode = "PortDetentionAuto";
                updatePortDetentionArrivalAutoTask.ExternalMoveId = onGoingTemporal.ExternalMoveId;

                var resp = await TaskManager.Current.TryExecuteOnline<BEResult>(updatePortDetentionArrivalAutoTask);

                if (SessionHelper.SessionExpiryValidator(resp))
                {
                    Logger.Current.LogInfo("AutoLogin from PortDetentionAutoWS:SessionExpiry");
                    LoginHelper.isSessionExpiredInBackground = true;
                }

                switch (resp.Result)
                {
                    case 101:
                        ShowSnapAlert(AppResources.error, AppResources.general_error, 10000);
                        break;
                    case 1:
                    case 102:
                        ShowSnapAlert(AppResources.error, resp.ResultMessage, 10000);
                        break;
                    case 99:
                        _logger?.LogInfo("PortDetentionAuto : An exception occurred - " + resp.ResultMessage);
                        break;
                    case 0:
                        _logger?.LogInfo("PortDetentionAuto : You have successfully arrived inline.");
                        break;

                    default:
                        ShowSnapAlert(AppResources.error, AppResources.error_unrecognized, 10000);
                        break;
                }
                // Released on every handled result, so the secondary check can run again on a
                // later tick.
                verifySecondaryLocationInProcess = false;
            }
            catch (Exception e)
            {
                verifySecondaryLocationInProcess = false;
                _logger.LogInfo(e.ToString());
            }
        }

        /// <summary>
        /// Position handler registered by StartListeningGps. Fixes with a zero latitude or
        /// longitude are dropped. The rest are rounded to six decimals and written as the single
        /// record under GPS_NAME, replacing the previous fix. That record is what AutoADTask reads
        /// each tick.
        /// </summary>
        public void Locator_PositionChanged(object sender, PositionEventArgs o)
        {
            if (o.Position.Latitude == 0.0 || o.Position.Longitude == 0.0)
            {
                return;
            }

            var latitudeTemp = Math.Round(o.Position.Latitude, 6);
            var longitudeTemp = Math.Round(o.Position.Longitude, 6);
            var accuracyTemp = Math.Round(o.Position.Accuracy, 6);
            var providerTemp = "gps";
            var speedTemp = Math.Round(o.Position.Speed, 6);

            var gpsTemp = new BEGps
            {
                NameGps = ViewConstants.GPS_NAME,
                LatitudeGps = latitudeTemp,
                LongitudeGps = longitudeTemp,
                AccGps = accuracyTemp,
                ProviderGps = providerTemp,
                SpeedGps = speedTemp,
                TimeStamp= o.Position.Timestamp,

            };
            _gpsRepository.Update(gpsTemp, false);
        }

        /// <summary>
        /// Does nothing when geolocation is unavailable or disabled. The handler is attached and
        /// the desired accuracy set before listening starts, so the first fix is already stored.
        /// Listening uses a 100 ms minimum interval and a 2 m minimum distance, includes heading,
        /// allows background updates and defers updates by up to 1 m or 5 seconds.
        /// </summary>
        public virtual void StartListeningGps()
        {
            if (!CrossGeolocator.Current.IsGeolocationAvailable || !CrossGeolocator.Current.IsGeolocationEnabled)
                return;

            CrossGeolocator.Current.PositionChanged += Locator_PositionChanged;
            CrossGeolocator.Current.DesiredAccuracy = ViewConstants.DESIRED_ACCURACY_LISTENING;

            if (!CrossGeolocator.Current.IsListening)
            {
                CrossGeolocator.Current.StartListeningAsync(TimeSpan.FromMilliseconds(100), 2, true, new Plugin.Geolocator.Abstractions.ListenerSettings
                {
                    ActivityType = Plugin.Geolocator.Abstractions.ActivityType.AutomotiveNavigation,
                    AllowBackgroundUpdates = true,
                    DeferLocationUpdates = true,
                    DeferralDistanceMeters = 1,
                    DeferralTime = TimeSpan.FromSeconds(5),
                    ListenForSignificantChanges = false,
                    PauseLocationUpdatesAutomatically = false
                });
            }
        }

        public virtual void StopListeningGps()
        {
            CrossGeolocator.Current.StopListeningAsync();
        }

        /// <summary>
        /// Static, so a subscriber sees refreshes from every instance. OnScreenRefresh raises it
        /// with messages such as UpdateArrival, UpdateDeparture, AutoStartNextMove or
        /// AutoFinishMove.
        /// </summary>
        public static event ScreenRefreshDelegate ScreenRefresh;
       
        private void OnScreenRefresh(GeofencingMessage message)
        {
            ScreenRefresh?.Invoke(message);
        }
        /// <summary>
        /// Sends the RO rail billing details stored for the move. On success the stored copy is
        /// removed. On failure, result 101 shows the general error, and any other code shows the
        /// server's message.
        /// </summary>
        private async Task SendAdditionalInformationWS(BEMoveDetail onGoingMoveDetail)
        {
            var resp = await SendRORailBilling(onGoingMoveDetail);
            if (SessionHelper.SessionExpiryValidator(resp))
            {
                Logger.Current.LogInfo("AutoLogin from GeofenceTallavio::SendAdditionalInformationWS");
                HandleSessionExpiry(true);
            }
            HandleResult(resp,
                () =>
                {
                    _logger.LogInfo("Successfully sent rail billing info for " + onGoingMoveDetail.ExternalMoveId);
                    _sendRailBillingRepository.RemoveRailBillInfo(onGoingMoveDetail);
                },
                () =>
                {
                    _logger.LogInfo($"Sending rail billing info for {onGoingMoveDetail.ExternalMoveId} failed. ERROR::{resp.Result} : {resp.ResultMessage}");
                    if (resp.Result == 101)
                    {
                        ShowSnapAlert(AppResources.error, AppResources.general_error, 10000);
                    }
                    else
                    {
                        ShowSnapAlert(AppResources.error, !string.IsNullOrEmpty(resp?.ResultMessage) ? resp.ResultMessage : string.Empty, 10000);
                    }
                });
        }

        /// <summary>
        /// The loading indicator is shown for the duration of the using block and disposed when the
        /// method returns. Null is returned when no details are stored for the move, and SRB is
        /// sent otherwise.
        /// </summary>
        private async Task<BEResult> SendRORailBilling(BEMoveDetail onGoingMoveDetail)
        {
            using (StartLoading(AppResources.LoadingMessage))
            {
                // ========= Step 1 : Validate data =======
                BEAdditionalInformation beAdditionalInformation = _sendRailBillingRepository.FetchRailBillingDetails(onGoingMoveDetail);
                if (beAdditionalInformation == null)
                {
                    return null;
                }

                SendRailBillingTask sendMoveRaiilTask = new SendRailBillingTask();
                _webServiceCallingInfomationProvider.FillTaskDefinition<SendRailBillingTask>(ref sendMoveRaiilTask);
                sendMoveRaiilTask.ActivityCode = "SRB";
                sendMoveRaiilTask.AdditionalInformation = beAdditionalInformation;
                sendMoveRaiilTask.ExternalMoveId = onGoingMoveDetail.ExternalMoveId;
                return await TaskManager.Current.TryExecuteOnline<BEResult>(sendMoveRaiilTask);
            }
        }

        /// <summary>
        /// Decides whether to show the detention signature prompt. The stored signature object is
        /// claimed for this move when it has no MoveId. At Arrive the origin arrival time is used,
        /// and at End the destination arrival time. Other states hide the prompt on the in-memory
        /// move.
        /// </summary>
        public void CheckForDetentionESignature(BEMoveDetail onGoingMoveDetail)
        {
            var detentionSignature = _beDetentionSignatureRepository.GetDetentionSignatureObject();
            if (detentionSignature == null)
            {
                return;
            }

            if (string.IsNullOrEmpty(detentionSignature.MoveId))
            {
                detentionSignature.MoveId = onGoingMoveDetail.ExternalMoveId;
                _beDetentionSignatureRepository.Update(detentionSignature, true);
            }

            if (onGoingMoveDetail.CurrentState() == MoveStatus.Arrive)
            {
                UpdateDetentionSignatureVisibility(onGoingMoveDetail, detentionSignature, onGoingMoveDetail.TimeArrivalOrig);
            }
            else if (onGoingMoveDetail.CurrentState() == MoveStatus.End)
            {
                UpdateDetentionSignatureVisibility(onGoingMoveDetail, detentionSignature, onGoingMoveDetail.TimeArrivalDest);
            }
            else
            {
                onGoingMoveDetail.IsDetentioneSignatureVisible = false;
            }
        }

        /// <summary>
        /// A signature already made for this move hides the prompt. Otherwise a hidden prompt with
        /// a known arrival time is shown once 30 whole minutes have passed. For example, 29.8
        /// minutes truncates to 29 and waits, and 30.1 shows the prompt. If the time does not
        /// parse, the date stays at DateTime.MinValue, so the elapsed time is large and the prompt
        /// is shown.
        /// </summary>
        private void UpdateDetentionSignatureVisibility(BEMoveDetail onGoingMoveDetail, BEDetentionSignature detentionSignature, string arrivalTime)
        {
            if (detentionSignature.IsDetentionSigned && detentionSignature.MoveId == onGoingMoveDetail.ExternalMoveId)
            {
                if (onGoingMoveDetail.IsDetentioneSignatureVisible)
                {
                    SetDetentionSignatureVisible(onGoingMoveDetail, false);
                }
                return;
            }

            if (onGoingMoveDetail.IsDetentioneSignatureVisible || string.IsNullOrEmpty(arrivalTime))
            {
                return;
            }

            DateTime arrivalDate;
            DateTime.TryParseExact(arrivalTime, new[] { "MM/dd/yyyy HH:mm" }, CultureInfo.InvariantCulture, DateTimeStyles.None, out arrivalDate);
            if ((int)(DateTime.Now - arrivalDate).TotalMinutes >= 30)
            {
                SetDetentionSignatureVisible(onGoingMoveDetail, true);
            }
        }

        /// <summary>
        /// Saves the flag and broadcasts UIUpdate, so open screens show or hide the signature
        /// prompt without waiting for a refresh.
        /// </summary>
        private void SetDetentionSignatureVisible(BEMoveDetail onGoingMoveDetail, bool isVisible)
        {
            onGoingMoveDetail.IsDetentioneSignatureVisible = isVisible;
            _readMove.UpdateMove(onGoingMoveDetail);
            MessagingCenter.Send<GeofencingMessage>(GeofencingMessage.UpdateUI, "UIUpdate");
        }

        /// <summary>
        /// True when the move has a secondary origin polygon, is in Start and has not had its
        /// automatic origin detention reported as PAAReported or PADReported. The same applies with
        /// the secondary destination polygon in Departure. When the move has no secondary polygon
        /// at all, the secondary guard is released.
        /// </summary>
        private bool IsPortDetentionCheckRequired(BEMoveDetail DetailGeneral)
        {
            var isSecondaryGeofenceExistTemp = false;

            if (DetailGeneral.GeofenceSecondaryDataOriginXY != null || DetailGeneral.GeofenceSecondaryDataDestinationXY != null)
            {
                if (DetailGeneral.GeofenceSecondaryDataOriginXY != null && DetailGeneral.GeofenceSecondaryDataOriginXY.Length != 0)
                {
                    isSecondaryGeofenceOriginExist = true;
                    isSecondaryGeofenceExistTemp = true;
                }
                if (DetailGeneral.GeofenceSecondaryDataDestinationXY != null && DetailGeneral.GeofenceSecondaryDataDestinationXY.Length != 0)
                {
                    isSecondaryGeofenceDestinationExist = true;
                    isSecondaryGeofenceExistTemp = true;
                }
            }

            if (!isSecondaryGeofenceExistTemp)
            {
                verifySecondaryLocationInProcess = false;
            }

            if (isSecondaryGeofenceOriginExist && DetailGeneral.CurrentState() == MoveStatus.Start &&
                DetailGeneral.StatusEventOAI_Auto != (int)PortDetentionAutoStatus.PAAReported &&
                DetailGeneral.StatusEventOAI_Auto != (int)PortDetentionAutoStatus.PADReported)
            {
                return true;
            }

            if (isSecondaryGeofenceDestinationExist && DetailGeneral.CurrentState() == MoveStatus.Departure &&
                DetailGeneral.StatusEventDAI_Auto != (int)PortDetentionAutoStatus.PAAReported &&
                DetailGeneral.StatusEventDAI_Auto != (int)PortDetentionAutoStatus.PADReported)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Obsalia moves at Arrive without a selected route ask whether to pick a route: yes opens
        /// the route screen and no goes to rail billing. All other moves go straight to the rail
        /// billing continuation.
        /// </summary>
        private void IsRequiredObsalia(BEMoveDetail DetailGeneral, Action goToObsaliaScreen, Action goToRailBilling)
        {
            if (DetailGeneral.IsObsalia && DetailGeneral.CurrentState() == MoveStatus.Arrive && !DetailGeneral.IsRouteMoveSelected)
            {
                Device.BeginInvokeOnMainThread(async () =>
                {
                    bool selectRoute = await ShowYesNoAlert(AppResources.act_ad_manual_move_route, AppResources.choosing_move_route);
                    if (selectRoute)
                    {
                        goToObsaliaScreen();
                    }
                    else
                    {
                        goToRailBilling();
                    }
                });
            }
            else
            {
                goToRailBilling();
            }
        }

        /// <summary>
        /// Sends EmptyContainerNumber and, on success, splits it into prefix, number and check
        /// digit on the move. For example, "ABCU1234565" gives "ABCU", "123456" and "5", while a
        /// 10-character value gets an empty check digit. The update is marked requested, the local
        /// copy cleared, the move saved and ADAutoWS continues the chain. Nothing is sent while GPS
        /// is off.
        /// </summary>
        public async Task EmptyContainerUpdate(BEMoveDetail DetailGeneral)
        {
            if (!_networkInfoManager.IsGpsEnabled())
            {
                await ShowOkAlert(string.Empty, AppResources.lblGpsException);
                return;
            }
            _appseeService.RecordScreenAction("Empty Container Update : " + DetailGeneral.MoveId + ": SEND_EMPTYCONTAINER_ACTION");

            var resp = await SendEmptyContainer(DetailGeneral);
            if (SessionHelper.SessionExpiryValidator(resp))
            {
                Logger.Current.LogInfo("AutoLogin from Empty Container Update");
                HandleSessionExpiry(true);
            }
            HandleResult(resp,
                async () =>
                {
                    if (EmptyContainerNumber?.Length > 9)
                    {
                        DetailGeneral.EmptyContainerPrefix = EmptyContainerNumber.Substring(0, 4);
                        DetailGeneral.EmptyContainerNumber = EmptyContainerNumber.Substring(4, 6);
                        if (EmptyContainerNumber?.Length == 11)
                        {
                            DetailGeneral.EmptyContainerCheckDigit = EmptyContainerNumber.Substring(10, 1);
                        }
                        else
                        {
                            DetailGeneral.EmptyContainerCheckDigit = "";
                        }
                    }
                    else if (string.IsNullOrEmpty(EmptyContainerNumber))
                    {
                        DetailGeneral.EmptyContainerPrefix = "";
                        DetailGeneral.EmptyContainerNumber = "";
                        DetailGeneral.EmptyContainerCheckDigit = "";
                    }
                    else
                    {
                        var containerParsed = ContainerChassisHelper.GetContainerChassisValues(EmptyContainerNumber);
                        DetailGeneral.EmptyContainerPrefix = containerParsed[0];
                        DetailGeneral.EmptyContainerNumber = containerParsed[1];
                        DetailGeneral.EmptyContainerCheckDigit = "";
                    }
                    DetailGeneral.EmptyContainerRequested = 1;
                    DetailGeneral.EmptyContainerName = DetailGeneral.GetEmptyContainerNumber();
                    DetailGeneral.LocalEmptyContainer = string.Empty;
                    _readMove.UpdateMove(DetailGeneral);

                    await ADAutoWS();
                },
                () => { });
        }


        /// <summary>
        /// Builds the "EC" request with the same split: the first four characters are the prefix,
        /// the next six the number, and the eleventh the check digit when the value is 11
        /// characters long.
        /// </summary>
        private async Task<BEResult> SendEmptyContainer(BEMoveDetail DetailGeneral)
        {
            using (StartLoading(AppResources.LoadingMessage))
            {
                var emptyContainerTask = new EmptyContainerTask();
                _webServiceCallingInfomationProvider.FillTaskDefinition<EmptyContainerTask>(ref emptyContainerTask);
                emptyContainerTask.ActivityCode = "EC";

                var request = new EmptyContainerRequest();
                request.MoveId = DetailGeneral.MoveId;
                request.ExternalMoveId = DetailGeneral.ExternalMoveId;
                request.EmptyContainerPrefix = EmptyContainerNumber.Substring(0, 4);
                request.EmptyContainerNumber = EmptyContainerNumber.Substring(4, 6);
                if (EmptyContainerNumber?.Length == 11)
                    request.EmptyContainerCheckDigit = EmptyContainerNumber.Substring(10, 1);
                else request.EmptyContainerCheckDigit = "";
                emptyContainerTask.EmptyContainerRequest = request;
                emptyContainerTask.ExternalMoveId = DetailGeneral.ExternalMoveId;

                return await TaskManager.Current.TryExecuteOnline<BEResult>(emptyContainerTask);
            }
        }

        /// <summary>
        /// Sends the staged container, chassis, seal and temperature values with SendRailBilling.
        /// The returned value is whatever isUpdateSuccess holds once HandleResult returns. The
        /// container and chassis fields that already existed on the move are noted before the
        /// callbacks run, and the success path overwrites only those that were absent.
        /// </summary>
        public async Task<bool> EquipmentUpdate(BEMoveDetail DetailGeneral)
        {
            var isUpdateSuccess = false;
            if (!_networkInfoManager.IsGpsEnabled())
            {
                await ShowOkAlert(string.Empty, AppResources.lblGpsException);
                return false;
            }
            _appseeService.RecordScreenAction("Equipment Update : " + DetailGeneral.MoveId + ": SEND_RAILBILLING_ACTION");

            var resp = await SendRailBilling(DetailGeneral);
            if (SessionHelper.SessionExpiryValidator(resp))
            {
                Logger.Current.LogInfo("AutoLogin from Equipment Update from MoveDetail");
                HandleSessionExpiry(true);
            }
            bool existContainer = false;
            bool existChassis = false;
            var chassis = DetailGeneral.GetChassisNumber();
            if (!string.IsNullOrEmpty(DetailGeneral.GetContainerNumber()))
            {
                existContainer = true;
            }

            if (!string.IsNullOrEmpty(chassis))
            {
                existChassis = true;
            }
            HandleResult(resp,
                () =>
                {
                    _logger.LogInfo("Equipment Update from GeofenceTallavio success");
                    // The container fields are rewritten only when the move had no container, or
                    // when AddedCheckDigit has just appended a check digit to ContainerNumber.
                    if (!existContainer || AddedCheckDigit(DetailGeneral))
                    {
                        if (ContainerNumber?.Length > 9)
                        {
                            DetailGeneral.UnitPrefix = ContainerNumber.Substring(0, 4);
                            DetailGeneral.UnitNumber = ContainerNumber.Substring(4, 6);
                            if (ContainerNumber?.Length == 11)
                            {
                                DetailGeneral.CheckDigit = ContainerNumber.Substring(10, 1);
                            }
                            else
                            {
                                DetailGeneral.CheckDigit = "";
                            }
                        }
                        else if (string.IsNullOrEmpty(ContainerNumber))
                        {
                            DetailGeneral.UnitPrefix = "";
                            DetailGeneral.UnitNumber = "";
                            DetailGeneral.CheckDigit = "";
                        }
                        else
                        {
                            var containerParsed = ContainerChassisHelper.GetContainerChassisValues(ContainerNumber);
                            DetailGeneral.UnitPrefix = containerParsed[0];
                            DetailGeneral.UnitNumber = containerParsed[1];
                            DetailGeneral.CheckDigit = "";
                        }
                        DetailGeneral.ContainerNumber = ContainerNumber;
                        UpdateContainerST(DetailGeneral);
                    }


                    if (!existChassis)
                    {
                        if (ChassisNumber?.Length > 4)
                        {
                            // A chassis number longer than four characters uses a four-character
                            // prefix when its fourth character is a letter, and a three-character
                            // prefix otherwise. For example, "ABCZ123456" splits into "ABCZ" and
                            // "123456", and "ABC123456" into "ABC" and "123456".
                            if (ChassisNumber.Substring(3, 1).ToCharArray().All(char.IsLetter))
                            {
                                DetailGeneral.ChassisPrefix = ChassisNumber.Substring(0, 4);
                                DetailGeneral.ChassisNumber = ChassisNumber.Substring(4);
                            }
                            else
                            {
                                DetailGeneral.ChassisPrefix = ChassisNumber.Substring(0, 3);
                                DetailGeneral.ChassisNumber = ChassisNumber.Substring(3);
                            }
                        }
                        else if (string.IsNullOrEmpty(ChassisNumber))
                        {
                            DetailGeneral.ChassisPrefix = "";
                            DetailGeneral.ChassisNumber = "";
                        }
                        else
                        {
                            var chassisParsed = ContainerChassisHelper.GetContainerChassisValues(ContainerNumber);
                            DetailGeneral.ChassisPrefix = chassisParsed[0];
                            DetailGeneral.ChassisNumber = chassisParsed[1];
                        }
                        UpdateChassisST(DetailGeneral);
                    }
                    DetailGeneral.SealNumbers = SealNumbers;
                    DetailGeneral.IsSealNumberSubmitted = true;
                    DetailGeneral.Container_Temp = Temperature;
                    DetailGeneral.Container_Temp_Unit = TemperatureUnit;
                    DetailGeneral.ContainerChassisRequested = 1;
                    // After a successful update, every local staging field is cleared so
                    // IsRequiredEvents does not resend them on a later event.
                    DetailGeneral.LocalContainerNumber = DetailGeneral.LocalChassisNumber =
                               DetailGeneral.LocalChassisSize = DetailGeneral.LocalChassisType =
                               DetailGeneral.LocalContainerSize = DetailGeneral.LocalContainerType =
                               DetailGeneral.LocalSealNumber = DetailGeneral.LocalTemperature =
                               DetailGeneral.LocalTemperatureUnit = string.Empty;

                    _readMove.UpdateMove(DetailGeneral);
                    isUpdateSuccess = true;
                },
                () =>
                {
                    // On failure the chain's guards are released here, because the caller returns
                    // on false without releasing anything.
                    _logger.LogInfo("Equipment Update from GeofenceTallavio failure");
                    isUpdateSuccess = false;
                    verifyLocationInProcess = false;
                    MoveHelper.IsEventBusy = false;
                    _logger.LogInfo($"IsEventBusy ({(this)}): {MoveHelper.IsEventBusy}");

                    if (resp.Result == 101)
                    {
                        ShowSnapAlert(AppResources.error, AppResources.general_error, 10000);
                    }
                    else
                    {
                        ShowSnapAlert(AppResources.error, !string.IsNullOrEmpty(resp?.ResultMessage) ? resp.ResultMessage : string.Empty, 10000);
                    }
                });

            _logger.LogInfo("Equipment Update from GeofenceTallavio end");
            return isUpdateSuccess;
        }

        /// <summary>
        /// Appends a calculated check digit to a 10-character ContainerNumber of valid format when
        /// the local size is "20", "40" or "45", or the type is "110" with size "53". It returns
        /// true only when ContainerNumber was changed this way.
        /// </summary>
        private bool AddedCheckDigit(BEMoveDetail DetailGeneral)
        {
            if (string.IsNullOrEmpty(ContainerNumber))
                return false;
            if (ContainerNumber.Length != 10)
                return false;
            if (!ContainerChassisHelper.ValidFormatContainer(ContainerNumber))
                return false;
            var sizeCode = DetailGeneral.GetLocalContainerSize();
            var typeCode = DetailGeneral.GetLocalContainerType();
            if (sizeCode == "20" ||
                sizeCode == "40" ||
                sizeCode == "45" ||
                (typeCode.Equals("110") && sizeCode.Equals("53")))
            {
                int checkDigit = CodeUtils.CalculateCheckDigit(ContainerNumber.Substring(0, 10));
                ContainerNumber = $"{ContainerNumber}{checkDigit}";
                return true;
            }

            return false;
        }

        /// <summary>
        /// Builds the "ACAC" request. Size and type come from the move; when both are empty for
        /// container or chassis, they come from the selected ST code. Load types "C" and "CHOW"
        /// send no container. When IsTrailer reports true, the chassis fields are sent empty.
        /// Temperature goes for non-RO users, and for RO users only when the container type is
        /// reefer. The shipment fields are sent as "0" or empty.
        /// </summary>
        private async Task<BEResult> SendRailBilling(BEMoveDetail DetailGeneral)
        {
            using (StartLoading(AppResources.LoadingMessage))
            {
                var assignChassisAndContainerTask = new AssignChasisAndContainer();
                _webServiceCallingInfomationProvider.FillTaskDefinition<AssignChasisAndContainer>(ref assignChassisAndContainerTask);
                var containerSize = DetailGeneral.Container_Size;
                // Turns a null size into an empty string, so the emptiness test below and the
                // logged and sent values treat null and empty alike.
                containerSize = string.IsNullOrEmpty(containerSize) ? string.Empty : DetailGeneral.Container_Size;

                var containerType = DetailGeneral.Container_Type;
                containerType = string.IsNullOrEmpty(containerType) ? string.Empty : DetailGeneral.Container_Type;

                if (string.IsNullOrEmpty(containerSize) && string.IsNullOrEmpty(containerType))
                {
                    if (!string.IsNullOrEmpty(SelectedContainerST))
                    {
                        containerSize = EquipmentSTHelper.GetSizeCodeFromSTCode(ContainerSTList, SelectedContainerST);
                        containerType = EquipmentSTHelper.GetTypeCodeFromSTCode(ContainerSTList, SelectedContainerST);
                    }
                }

                var chassisSize = DetailGeneral.Chassis_Size;
                chassisSize = string.IsNullOrEmpty(chassisSize) ? string.Empty : DetailGeneral.Chassis_Size;

                var chassisType = DetailGeneral.Chassis_Type;
                chassisType = string.IsNullOrEmpty(chassisType) ? string.Empty : DetailGeneral.Chassis_Type;

                if (string.IsNullOrEmpty(chassisSize) && string.IsNullOrEmpty(chassisType))
                {
                    if (!string.IsNullOrEmpty(SelectedChassisST))
                    {
                        chassisSize = EquipmentSTHelper.GetSizeCodeFromSTCode(ChassisSTList, SelectedChassisST);
                        chassisType = EquipmentSTHelper.GetTypeCodeFromSTCode(ChassisSTList, SelectedChassisST);
                    }
                }

                // A chassis-only load sends no container number and clears its size and type, even
                // if some were staged or derived above.
                if (DetailGeneral.LoadType == "C" || DetailGeneral.LoadType == "CHOW")
                {
                    ContainerNumber = string.Empty;
                    containerSize = containerType = string.Empty;
                }

                _logger.LogInfo("SendRailBilling from Geofence with Container " + ContainerNumber + ", S&T " + containerSize + "," + containerType + " and Chassis " + ChassisNumber + " , S&T" + chassisSize + ", " + chassisType);
                var beAdditionalInformation = new BEAdditionalInformation();
                beAdditionalInformation.MoveId = DetailGeneral.MoveId;
                beAdditionalInformation.ExternalMoveId = DetailGeneral.ExternalMoveId;
                beAdditionalInformation.ContainerNumber = ContainerNumber;
                beAdditionalInformation.ChassisNumberComplete = DetailGeneral.IsTrailer(containerType, ContainerNumber) ? string.Empty : ChassisNumber;
                beAdditionalInformation.ParseContainerChassisNumber(containerType);
                beAdditionalInformation.Container_Seq = DetailGeneral.Container_Seq;
                beAdditionalInformation.Container_Type = containerType;
                beAdditionalInformation.Container_Size = containerSize;
                beAdditionalInformation.Chassis_Seq = DetailGeneral.Chassis_Seq;
                beAdditionalInformation.Chassis_Type = DetailGeneral.IsTrailer(containerType, ContainerNumber) ? string.Empty : chassisType;
                beAdditionalInformation.Chassis_Size = DetailGeneral.IsTrailer(containerType, ContainerNumber) ? string.Empty : chassisSize;
                beAdditionalInformation.Weight = DetailGeneral.Weight;
                beAdditionalInformation.SealNumbers = SealNumbers;
                beAdditionalInformation.ShipmentId = "0";
                beAdditionalInformation.ShipmentProId = int.Parse("0");
                beAdditionalInformation.CommodityDescription = "0";
                beAdditionalInformation.ParkingLocation = "0";
                beAdditionalInformation.PieceCount = 0;
                beAdditionalInformation.PieceCountUnits = "0";
                beAdditionalInformation.ShipmentValue = "0";
                beAdditionalInformation.ShipmentValueCurrency = "0";
                beAdditionalInformation.PieceTypeCode = beAdditionalInformation.CommodityCode = beAdditionalInformation.HazardousMaterialFlag = beAdditionalInformation.BolNumber = String.Empty;
                userData = _userRepository.FindByKey("UserName");
                beAdditionalInformation.Container_Temp = !userData.IsROUser || MoveHelper.IsContainerReefer(containerType) ? Temperature : string.Empty;
                beAdditionalInformation.Container_Temp_Unit = !userData.IsROUser || MoveHelper.IsContainerReefer(containerType) ? TemperatureUnit : string.Empty;
                beAdditionalInformation.Container_Damaged = null;
                beAdditionalInformation.Chassis_Damaged = null;
                assignChassisAndContainerTask.ActivityCode = "ACAC";
                assignChassisAndContainerTask.AdditionalInformation = beAdditionalInformation;
                assignChassisAndContainerTask.ExternalMoveId = DetailGeneral.ExternalMoveId;
                return await TaskManager.Current.TryExecuteOnline<BEResult>(assignChassisAndContainerTask);
            }
        }
        #endregion
    }
}
