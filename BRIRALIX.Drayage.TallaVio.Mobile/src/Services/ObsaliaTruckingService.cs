/*
 * Checks every five seconds whether the truck on an Obsalia move that is on its way is still
 * following its selected route. The check uses the stored GPS fix only when its accuracy is above
 * 0 and below 100. Each check stores "IsOnRoute" and broadcasts OnRoute or OffRoute on the
 * "RouteHeader" channel. Six off-route checks in a row trigger an alert and a deviation notice
 * sent through the web service, and an error reply to that notice triggers one SMS. Static flags
 * carry state across ticks and instances: the in-process guard, the deviation count, and the
 * one-time email and SMS switches. The email and SMS switches reset once the truck is back on
 * route.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using TELDEVIA.Xamarin.Forms.Logging.Abstract;
using TELDEVIA.Xamarin.Forms.Persistence.Storage;
using BRIRALIX.Drayage.TallaVio.Mobile.Common.Constants;
using Constants = BRIRALIX.Drayage.TallaVio.Mobile.Common.Constants;
using BRIRALIX.Drayage.TallaVio.Mobile.Common.Helpers;
using BRIRALIX.Drayage.TallaVio.Mobile.Common.Util;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.Constant;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.Tasks.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Helpers;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.BackgroundTasks;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Infrastructure;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.ObsaliaTrucking;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Move;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Persistence.NoSQL.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Message;
using BRIRALIX.Drayage.TallaVio.Mobile.Resources.Strings;
using BRIRALIX.Drayage.TallaVio.Mobile.Domain.Tasks.Obsalia;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Services
{
    public class ObsaliaTruckingService : IObsaliaTruckingService
    {
        #region Constructor
        readonly IRouteDetailsRepository _routeDetailsRepository;
        readonly IPersistentStorageManager _persistentStorageManager;
        readonly IWebServiceCallingInfomationProvider _webServiceCallingInfomationProvider;
        readonly INetworkInfoManager _networkInfoManager;
        readonly IUserRepository _userRepository;
        readonly IGpsRepository _gpsRepository;
        readonly IReadMove _readMove;
        readonly ILogger _logger;
        /// <summary>
        /// Counts off-route checks since the last on-route check or the last notice; it returns to
        /// 0 in both cases.
        /// </summary>
        static int DeviationTimes = 0;
        /// <summary>
        /// True while the deviation alert is on screen, so later notices do not stack a second
        /// alert.
        /// </summary>
        public static bool farRouteNotification = false;
        /// <summary>
        /// True until the first notice of an off-route stretch is sent. That notice carries
        /// VSendEmail 1, later ones carry 0, and an on-route check sets it back to true.
        /// </summary>
        public static bool vSendEmailLocal = true;
        static double gpslat = 0.0;
        static double gpslong = 0.0;
        static double gpsAcc = 0.0;
        /// <summary>
        /// Allows one SMS per off-route stretch; it is cleared after sending and set back to true
        /// by an on-route check.
        /// </summary>
        public static bool vSendSMS = true;
        public ObsaliaTruckingService(IRouteDetailsRepository routeDetailsRepository,
            IPersistentStorageManager persistentStorageManager,
            IWebServiceCallingInfomationProvider webServiceCallingInfomationProvider,
            INetworkInfoManager networkInfoManager,
            IUserRepository userRepository,
            IGpsRepository gpsRepository,
            IReadMove readMove,
            ILogger logger)
        {
            _routeDetailsRepository = routeDetailsRepository;
            _persistentStorageManager = persistentStorageManager;
            _webServiceCallingInfomationProvider = webServiceCallingInfomationProvider;
            _networkInfoManager = networkInfoManager;
            _userRepository = userRepository;
            _gpsRepository = gpsRepository;
            _readMove = readMove;
            _logger = logger;
        }
        #endregion

        #region Variable Obsalia
        /// <summary>
        /// Static guard against overlapping checks; every path must clear it, including the notice
        /// path, where ObsaliaTruckingWS clears it when the call completes.
        /// </summary>
        public static bool inProcessObsaliaTrucking = false;
        #endregion
        static CancellationTokenSource _cancellationTokenSource;

        void ObsaliaTruckingTask()
        {
            // Because ObsaliaTruckingWS is async void, the flag stays set after this method
            // returns on the notice path, and ticks are skipped until the call finishes.
            if (inProcessObsaliaTrucking) return;
            inProcessObsaliaTrucking = true;

            var OnGoingTemp = _readMove.GetOnGoingMove();

            if (OnGoingTemp == null)
            {
                inProcessObsaliaTrucking = false;
                return;
            }

            // All three conditions must hold; any other move or state just releases the guard
            // without touching the deviation count.
            if (OnGoingTemp.IsObsalia && OnGoingTemp.CurrentState() == (int)BRIRALIXMove.State.OnWay && OnGoingTemp.IsRouteMoveSelected)
            {
                _logger?.LogInfo("***ObsaliaTruckingTask***");

                var gpsTemp = _gpsRepository.FindByKey(ViewConstants.GPS_NAME);
                if (gpsTemp == null)
                {
                    inProcessObsaliaTrucking = false;
                    return;
                }
                gpslat = gpsTemp.LatitudeGps;
                gpslong = gpsTemp.LongitudeGps;
                gpsAcc = gpsTemp.AccGps;

                // A fix with accuracy 0, or 100 and above, is ignored without counting as a
                // deviation. Example: accuracy 150 skips the tick; 35 runs the check.
                if (gpsAcc > 0 && gpsAcc < 100)
                {
                    this.ObsaliaTruckingMethod(OnGoingTemp, gpslat, gpslong);
                }
                else
                {
                    inProcessObsaliaTrucking = false;
                }
            }
            else
                inProcessObsaliaTrucking = false;
        }

        private void ObsaliaTruckingMethod(BEMoveDetail OnGoingTemp, double gpslatTemp, double gpslongTemp)
        {
            var found = false;
            List<BERouteObsalia> items = null;
            BERouteObsalia routeObsalia = null;
            try
            {
                // Routes are matched by id as a string against the move's selected route, and only
                // the first match is used.
                var itemsTemp = _routeDetailsRepository.FindAll(x => x.id == OnGoingTemp.IdRouteMoveSelected.ToString());
                if (itemsTemp != null)
                {
                    items = itemsTemp.ToList();
                    if (items != null && items.Count() > 0)
                    {
                        routeObsalia = items.First();
                        if (routeObsalia != null)
                        {
                            if (routeObsalia.BeRouteDetailsList != null)
                            {
                                var BeRouteDetailsListTemp = routeObsalia.BeRouteDetailsList.ToList();
                                // Builds a box of ±0.06 degrees around the fix. Example: latitude
                                // 25.70 gives 25.64 to 25.76. Only route points strictly inside
                                // the box and on the selected route id go on to the distance
                                // check.
                                var tempLatMinTemp = gpslatTemp - 0.06;
                                var tempLatMaxTemp = gpslatTemp + 0.06;

                                var tempLngMinTemp = gpslongTemp - 0.06;
                                var tempLngMaxTemp = gpslongTemp + 0.06;

                                // The round trip through ToString and decimal.Parse uses the
                                // current culture on both sides, giving decimal bounds to compare
                                // with the points' coordinates.
                                var tempLatMin = decimal.Parse(tempLatMinTemp.ToString());
                                var tempLatMax = decimal.Parse(tempLatMaxTemp.ToString());
                                var tempLngMin = decimal.Parse(tempLngMinTemp.ToString());
                                var tempLngMax = decimal.Parse(tempLngMaxTemp.ToString());

                                List<BERouteDetails> BeRouteDetailsListFiltered = null;

                                BeRouteDetailsListFiltered = BeRouteDetailsListTemp.FindAll(x => x.RouteId == OnGoingTemp.IdRouteMoveSelected
                                                                            && tempLatMin < x.Latitude
                                                                            && x.Latitude < tempLatMax
                                                                            && tempLngMin < x.Longitude
                                                                            && x.Longitude < tempLngMax);

                                // When no route point falls inside the box, found stays false and
                                // the tick counts as off route without calling the helper.
                                if (BeRouteDetailsListFiltered != null && BeRouteDetailsListFiltered.Count > 0)
                                {
                                    // Overwrites the list on the object just read; the narrowed
                                    // list is what IsNearPathObsalia receives.
                                    routeObsalia.BeRouteDetailsList = BeRouteDetailsListFiltered.ToArray();

                                    // The static gpslat and gpslong passed here were set to the
                                    // same fix in ObsaliaTruckingTask just before this call.
                                    found = ObsaliaTruckingHelper.IsNearPathObsalia(gpslat, gpslong, routeObsalia);
                                }
                            }
                        }
                    }
                }

                // Written on every completed check, so the stored value always reflects the latest
                // result.
                _persistentStorageManager.AddValue("IsOnRoute", found);
                if (found)
                {
                    // Being on route ends the off-route stretch and allows the next stretch a
                    // fresh email notice and SMS.
                    DeviationTimes = 0;
                    vSendEmailLocal = true;
                    vSendSMS = true;
                    MessagingCenter.Send(RouteHeaderMessaging.OnRoute, "RouteHeader");
                }
                else
                {
                    DeviationTimes++;
                    MessagingCenter.Send(RouteHeaderMessaging.OffRoute, "RouteHeader");
                }

                // With a 5-second loop, six misses in a row take about 30 seconds. The count then
                // restarts at 0, so a truck that stays off route gets another notice every six
                // misses.
                int DeviationMax = 6;
                if (DeviationTimes >= DeviationMax)
                {

                    DeviationTimes = 0;

                    // The alert must run on the UI thread. The flag is cleared only after the
                    // driver taps OK, so at most one alert is open at a time.
                    if (!farRouteNotification)
                    {
                        farRouteNotification = true;
                        Device.BeginInvokeOnMainThread(async () =>
                        {
                            await this.ShowOkAlert(AppResources.move_route_deviation_title, AppResources.move_route_deviation_message);
                            farRouteNotification = false;
                        });

                    }

                    if (vSendEmailLocal)
                    {
                        ObsaliaTruckingWS(OnGoingTemp, Constants.ObsaliaWS.ObsaliaWSType.SendDeviationNotification, 1);
                    }
                    else
                    {
                        ObsaliaTruckingWS(OnGoingTemp, Constants.ObsaliaWS.ObsaliaWSType.SendDeviationNotification, 0);
                    }
                    vSendEmailLocal = false;
                }
                else
                {
                    // When no notice is sent the guard is released here; on the notice path
                    // ObsaliaTruckingWS releases it.
                    inProcessObsaliaTrucking = false;
                }
            }
            catch (Exception ex)
            {
                // An exception here clears the in-process flag so the next tick checks again.
                _logger?.LogInfo(ex.ToString());
                inProcessObsaliaTrucking = false;
            }
        }

        /// <summary>
        /// Awaits the main page's alert; callers off the UI thread must marshal to it, as
        /// ObsaliaTruckingMethod does.
        /// </summary>
        public async Task ShowOkAlert(string tittle, string message)
        {
            await Application.Current.MainPage.DisplayAlert(tittle, message, AppResources.dialog_confirm_btn_ok);
        }

        public void HandleSessionExpiry()
        {
            _logger.LogInfo($"Session Expired: ObsaliaTruckingService");
            LoginHelper.isSessionExpiredInBackground = true;
        }

        /// <summary>
        /// Sends the deviation notice for the move and its selected route, reacts to the reply, and
        /// then releases the in-process guard.
        /// </summary>
        async void ObsaliaTruckingWS(BEMoveDetail ongoingWS, Constants.ObsaliaWS.ObsaliaWSType typeWS, int vSendEmail)
        {
            var task = new ObsaliaTask();
            _webServiceCallingInfomationProvider.FillTaskDefinition<ObsaliaTask>(ref task);
            task.ActivityCode = "MICHDEV";
            task.ExternalMoveId = ongoingWS.ExternalMoveId;
            task.OriginId = ongoingWS.OriginId;
            task.DestinationId = ongoingWS.DestinationId;

            task.RouteId = ongoingWS.IdRouteMoveSelected.ToString();

            task.VSendEmail = vSendEmail;
            task.obsaliaWS = typeWS;

            var result = await TaskManager.Current.TryExecuteOnline<BEObsalia>(task);

            if (SessionHelper.SessionExpiryValidator(result))
            {
                HandleSessionExpiry();
            }

            // Any of the four error replies sends one SMS per off-route stretch, because vSendSMS
            // stays false until the truck is back on route. Ok and any other code do nothing here.
            switch ((BEResult.ObsaliaResults)result.Result)
            {
                case BEResult.ObsaliaResults.Error_Email:
                case BEResult.ObsaliaResults.Error_DoExpor:
                case BEResult.ObsaliaResults.Error_ObsaliaSystem:
                case BEResult.ObsaliaResults.Error_ObsaliaCall:

                    if (vSendSMS)
                    {
                        SendSMS(ongoingWS.IdRouteMoveSelected.ToString());
                        vSendSMS = false;
                    }
                    break;
                case BEResult.ObsaliaResults.Ok:
                    break;
                default:
                    break;
            }

            try
            {
                // Only the first notice of a stretch (VSendEmail 1) plays the ring tone. A failure
                // is logged instead of thrown, so the guard below is still released.
                if (vSendEmail == 1)
                {
                    _networkInfoManager.PlayRingTone();
                }
            }
            catch (Exception ex)
            {
                _logger.LogInfo($"RingTone Failed:{ex}");
            }

            inProcessObsaliaTrucking = false;
        }

        /// <summary>
        /// Builds the SMS from the stored phone number and message, falling back to the resource
        /// defaults when either is empty. The driver id, or "" with no user record, replaces %1,
        /// and the route id replaces %2. Example: "Driver %1 left route %2" with driver 77 and
        /// route 12 becomes "Driver 77 left route 12".
        /// </summary>
        void SendSMS(string routeId)
        {

            var driverId = "";
            var driverTemp = _userRepository.FindByKey("UserName");
            if (driverTemp != null)
            {
                driverId = Crypto.Decrypt(driverTemp.driverId);
            }

            var defaultcellphone = _persistentStorageManager.ReadValue<string>("com.briralix.tallaviobttRouteCellphone");
            var defaultmessage = _persistentStorageManager.ReadValue<string>("com.briralix.tallaviobttRouteMessage");


            if (string.IsNullOrEmpty(defaultcellphone))
            {
                defaultcellphone = AppResources.txtDefaultCellphone;
            }

            if (string.IsNullOrEmpty(defaultmessage))
            {
                defaultmessage = AppResources.txtDefaultMessage;
            }

            defaultmessage = defaultmessage.Replace("%1", driverId);
            defaultmessage = defaultmessage.Replace("%2", routeId);
            _networkInfoManager.SendSMS(defaultcellphone, defaultmessage);

            _logger?.LogInfo("***ObsaliaTruckingTask - SMS ***");

        }

        /// <summary>
        /// Runs ObsaliaTruckingTask every 5 seconds until Stop cancels the shared token. The
        /// cancelled delay's exception is logged, and the finally block releases the guard.
        /// </summary>
        public void Start()
        {
            try
            {
                if (_cancellationTokenSource == null)
                {
                    _cancellationTokenSource = new CancellationTokenSource();
                }
                var token = _cancellationTokenSource.Token;

                Task.Run(async () =>
                {
                    try
                    {
                        while (!token.IsCancellationRequested)
                        {
                            token.ThrowIfCancellationRequested();
                            this.ObsaliaTruckingTask();
                            await Task.Delay(TimeSpan.FromSeconds(5), token);
                        }
                    }
                    catch (TaskCanceledException onCancel)
                    {
                        _logger.LogInfo(string.Format("Obsalia was cancelled:{0}", onCancel));
                    }
                    catch (Exception ex)
                    {
                        _logger.LogInfo(ex.ToString());
                    }
                    finally
                    {
                        inProcessObsaliaTrucking = false;
                    }
                }, _cancellationTokenSource.Token);
            }
            catch (Exception ex)
            {
                _logger.LogInfo(ex.ToString());
            }
        }

        /// <summary>
        /// Cancels and drops the shared token source so the next Start creates a new one, then
        /// releases the guard so the next loop's first tick can run.
        /// </summary>
        public void Stop()
        {
            if (_cancellationTokenSource != null)
            {
                _cancellationTokenSource.Cancel();
                _cancellationTokenSource.Dispose();
                _cancellationTokenSource = null;
            }

            inProcessObsaliaTrucking = false;
        }
    }
}
