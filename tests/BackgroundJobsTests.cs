using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using BRIRALIX.Drayage.TallaVio.Mobile;
using BRIRALIX.Drayage.TallaVio.Mobile.Droid.Infrastructure;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.Constant;
using BRIRALIX.Drayage.TallaVio.Mobile.Helpers;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.PersistentStorage;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Persistence.NoSQL;
using BRIRALIX.Drayage.TallaVio.Mobile.Pages;
using BRIRALIX.Drayage.TallaVio.Mobile.Pages.Move;
using BRIRALIX.Drayage.TallaVio.Mobile.Resources.Strings;
using BRIRALIX.Drayage.TallaVio.Mobile.ViewModel;
using BRIRALIX.Drayage.TallaVio.Mobile.ViewModel.Move;
using BRIRALIX.Drayage.TallaVio.Mobile.ViewModel.Obsalia;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices.REST;
using Microsoft.Extensions.DependencyInjection;
using TallaVio.Server;
using Xunit;
using static TallaVio.Tests.AppSession;

namespace TallaVio.Tests
{
    /// <summary>
    /// The background work the main menu starts, with the GPS
    /// stand-in's position file as the input. Each test has a server and a device of its own, as
    /// the moves change there; a start of the app runs each background service's first round at
    /// once, which is how a test gets a round without waiting the service's interval.
    /// </summary>
    public class BackgroundJobsTests : IAsyncLifetime
    {
        private readonly ServerFixture _server = new ServerFixture();
        private string _dataFolder;

        public async Task InitializeAsync()
        {
            await _server.InitializeAsync();
            _dataFolder = TestDevice.UseNewDataFolder();
        }

        /// <summary>
        /// The other tests get back the data folder they had.
        /// </summary>
        public async Task DisposeAsync()
        {
            TestDevice.UseDataFolder(_dataFolder);
            await _server.DisposeAsync();
        }

        /// <summary>
        /// Moves the truck: writes the GPS stand-in's position file.
        /// </summary>
        private static void MoveTo(double latitude, double longitude)
        {
            File.WriteAllText(TestDevice.PositionFile, FormattableString.Invariant($"{latitude},{longitude}"));
        }

        /// <summary>
        /// Waits until the running app has stored the fix its services read.
        /// </summary>
        private static void WaitForFix(double latitude, double longitude)
        {
            var gps = new GpsRepository(new AndroidPlatformFactory());
            WaitUntil(() =>
            {
                var fix = gps.FindByKey(ViewConstants.GPS_NAME);
                return fix != null && fix.LatitudeGps == latitude && fix.LongitudeGps == longitude;
            }, "the GPS fix");
        }

        /// <summary>
        /// The app's one-minute hold between two events (ShareSaveDateHour) passes, as time does.
        /// </summary>
        private static void AMinutePasses()
        {
            var storage = new PersistentStorageManager();
            storage.AddValue("ShareSaveDateHour", storage.ReadValue<DateTime>("ShareSaveDateHour").AddMinutes(-1));
        }

        private SentEvent[] Events(string source)
        {
            lock (_server.Store())
                return _server.Store().Events.Where(e => e.Source == source).ToArray();
        }

        private (double?, double?) LastPosition(AppSession session)
        {
            lock (_server.Store())
                return _server.Store().Positions.TryGetValue(session.Driver.UserName, out var position) ? (position.Latitude, position.Longitude) : (null, null);
        }

        /// <summary>
        /// Starts the move from the assigned list as the driver does (its Start button, then Yes),
        /// and waits for the server's started status.
        /// </summary>
        private void StartMove(AppSession session, string externalMoveId)
        {
            AppSession.OnMain(() => { session.ViewModel<MainMenuViewModel>().GoToAssignedMovesCommand.Execute(null); return 0; });
            session.WaitFor<AssignedMoves>();
            session.TapInRow<BEMoveDetail>(m => m.ExternalMoveId == externalMoveId, "btnStartMove");
            WaitUntil(() => _server.Move(externalMoveId).MoveStatus == BEMoveDetail.STATUS_STARTED, "the start");
        }

        /// <summary>
        /// Waits until the device holds the started move in this state, the event that led there
        /// done (the next one is held back for a minute from then).
        /// </summary>
        private static void WaitForTheDeviceToHold(int state)
        {
            var moves = TestDevice.Moves;
            WaitUntil(() => !MoveHelper.IsEventBusy && moves.GetOnGoingMove()?.CurrentState() == state, "the device to hold the move in state " + state);
        }

        /// <summary>
        /// Closes the app and opens it again: the main menu starts the background services, and
        /// each runs its first round at once.
        /// </summary>
        private static void Reopen(AppSession session)
        {
            session.Restart();
            session.WaitFor<MainMenu>();
        }

        /// <summary>
        /// The services send the driver's position, and the server keeps the last one.
        /// </summary>
        [Fact]
        public void TheDriversPositionReachesTheServer()
        {
            MoveTo(33.7011, -118.1511);
            using (var session = AppSession.Start(_server))
            {
                session.LogIn();
                WaitForFix(33.7011, -118.1511);
                Reopen(session);

                WaitUntil(() => LastPosition(session) == (33.7011, -118.1511), "the position");

                MoveTo(33.7122, -118.1622);
                WaitForFix(33.7122, -118.1622);
                Reopen(session);
                WaitUntil(() => LastPosition(session) == (33.7122, -118.1622), "the new position");
            }
        }

        /// <summary>
        /// With a move started, the truck inside the origin's geofence sends the automatic
        /// arrival and, the origin being a port with detention, the automatic port-detention
        /// arrival; out of the geofence again it sends the departure.
        /// </summary>
        [Fact]
        public void TheOriginGeofenceSendsTheArrivalThenTheDeparture()
        {
            using (var session = AppSession.Start(_server))
            {
                session.LogIn();
                StartMove(session, "WO-700001");
                session.WaitFor<MoveDetails>();

                MoveTo(33.7542, -118.2165);
                WaitForFix(33.7542, -118.2165);
                Reopen(session);
                WaitUntil(() => Events("Auto").Length == 1 && Events("PortDetentionAuto").Length == 1, "the arrivals");
                WaitForTheDeviceToHold(BEMoveDetail.ORIGIN_DEPARTURE);
                Assert.Equal("OA", Events("Auto")[0].OriginDestinationIndicator + Events("Auto")[0].ArriveDepartIndicator);
                Assert.Equal(33.7542, Events("Auto")[0].Latitude);
                Assert.Equal("OA", Events("PortDetentionAuto")[0].OriginDestinationIndicator + Events("PortDetentionAuto")[0].ArriveDepartIndicator);

                MoveTo(33.7700, -118.2300);
                WaitForFix(33.7700, -118.2300);
                AMinutePasses();
                Reopen(session);
                WaitUntil(() => Events("Auto").Length == 2, "the departure");
                Assert.Equal("OD", Events("Auto")[1].OriginDestinationIndicator + Events("Auto")[1].ArriveDepartIndicator);
                Assert.Equal(33.77, Events("Auto")[1].Latitude);
                Assert.False(string.IsNullOrEmpty(_server.Move("WO-700001").OriginDepartureDate));
            }
        }

        /// <summary>
        /// On a started move at a port with detention, the manual port-detention screen sends
        /// the arrival, which the server records, and closes; asked again, it says it is done.
        /// </summary>
        [Fact]
        public void TheManualPortDetentionIsRecorded()
        {
            using (var session = AppSession.Start(_server))
            {
                session.LogIn();
                StartMove(session, "WO-700001");
                session.WaitFor<MoveDetails>();

                AppSession.OnMain(() => { session.ViewModel<MoveDetailViewModel>().PortDetentionCommand.Execute(null); return 0; });
                session.WaitFor<ManualPortDetention>();
                Assert.Equal("Harbor Gate Terminal", session.TextOf("OriginDestinyPlaceLabel"));
                WaitUntil(() => !string.IsNullOrEmpty(session.TextOf("ArrivalDepartureDateValue")), "the clock");
                session.Tap("ButtonInitiatePortDetention");

                session.WaitFor<MoveDetails>();
                WaitUntil(() => Events("PortDetentionManual").Length == 1, "the port detention");
                Assert.Equal("OA", Events("PortDetentionManual")[0].OriginDestinationIndicator + Events("PortDetentionManual")[0].ArriveDepartIndicator);
                Assert.Equal(DateTime.Now.Date, Events("PortDetentionManual")[0].Time.Date);

                var shown = session.Shown.Count;
                AppSession.OnMain(() => { session.ViewModel<MoveDetailViewModel>().PortDetentionCommand.Execute(null); return 0; });
                WaitUntil(() => session.Shown.Count > shown, "the answer");
                Assert.Equal($"{AppResources.titleInfo}: {AppResources.port_detention_processed_message}", session.Shown.Last());
                Assert.IsType<MoveDetails>(session.Top);
            }
        }

        /// <summary>
        /// The rail-bill confirmation is read from the move detail (none yet, then the
        /// number once the railroad has confirmed) and by the waybill service for the ongoing move.
        /// </summary>
        [Fact]
        public void TheRailBillConfirmationIsRead()
        {
            using (var session = AppSession.Start(_server))
            {
                session.LogIn();
                StartMove(session, "WO-700001");
                session.WaitFor<MoveDetails>();
                var shown = session.Shown.Count;

                AppSession.OnMain(() => { session.ViewModel<MoveDetailViewModel>().ConfirmRailBilling.Execute(null); return 0; });
                WaitUntil(() => session.Shown.Count > shown, "the answer");
                Assert.Equal($"{AppResources.msg_alert_tittle}: {AppResources.ro_msg_alert_railbillconfirmation_mal_1} WO-700001 {AppResources.msg_alert_railbillconfirmation_mal_2}", session.Shown.Last());
                Assert.DoesNotContain("{0}", session.Shown.Last());

                lock (_server.Store())
                    _server.Move("WO-700001").RailBillConf = "WB70001";
                shown = session.Shown.Count;
                Reopen(session);
                WaitUntil(() => session.Shown.Skip(shown).Any(s => s.Contains("WB70001")), "the waybill service's confirmation");
                shown = session.Shown.Count;

                AppSession.OnMain(() => { session.ViewModel<MainMenuViewModel>().ToMoveDetailCommand.Execute(null); return 0; });
                session.WaitFor<MoveDetails>();
                AppSession.OnMain(() => { session.ViewModel<MoveDetailViewModel>().ConfirmRailBilling.Execute(null); return 0; });
                WaitUntil(() => session.Shown.Skip(shown).Any(s => s.Contains("WB70001")), "the move detail's confirmation");
            }
        }

        /// <summary>
        /// Starting a route move opens the route selection, which lists the routes between its
        /// facilities; one chosen is shown in its summary, set on the server, and its stops are
        /// shown on the route-detail screen. On the route no deviation is reported; off the route,
        /// it is.
        /// </summary>
        [Fact]
        public void ARouteIsListedSetAndShown()
        {
            using (var session = AppSession.Start(_server))
            {
                session.LogIn();
                StartMove(session, "WO-700002");
                session.WaitFor<SelectRoute>();
                WaitUntil(() => session.ViewModel<SelectRouteViewModel>().BERouteList?.Count == 2, "the routes");
                var route = session.ViewModel<SelectRouteViewModel>().BERouteList.Single(r => r.RouteId == 301);

                AppSession.OnMain(() => { session.ViewModel<SelectRouteViewModel>().GetRouteItemCommand.Execute(route); return 0; });
                session.WaitFor<SummaryRoute>();
                Assert.Equal("SR-60 W / I-710 S", session.TextOf("SummaryRouteName"));
                session.Tap("ButtonSetRouteItem");

                session.WaitFor<MoveDetails>();
                WaitUntil(() => _server.Move("WO-700002").IdRouteMoveSelected == 301, "the route set");
                AppSession.OnMain(() => { session.ViewModel<MoveDetailViewModel>().RouteDetails.Execute(null); return 0; });
                session.WaitFor<RouteMoveDetails>();
                var points = _server.Seed.Routes.Single(r => r.Detail.RouteId == 301).Points.Length;
                WaitUntil(() => session.ViewModel<RouteMoveDetailsViewModel>().PolyLine?.FirstOrDefault()?.Geopath.Count == points, "the route's stops");
                Assert.Equal(points, session.ViewModel<RouteMoveDetailsViewModel>().BERouteItem.BeRouteDetailsList.Length);

                // At the origin, then away from it on the route, just before a bend: more than six
                // rounds on the route (the service's five seconds each) report no deviation.
                MoveTo(34.0469, -117.5933);
                WaitForFix(34.0469, -117.5933);
                Reopen(session);
                WaitUntil(() => Events("Auto").Length == 1, "the arrival");
                WaitForTheDeviceToHold(BEMoveDetail.ORIGIN_DEPARTURE);
                MoveTo(34.033725, -117.890415);
                WaitForFix(34.033725, -117.890415);
                AMinutePasses();
                Reopen(session);
                WaitUntil(() => Events("Auto").Length == 2, "the departure");
                WaitUntil(() => new PersistentStorageManager().ReadValue<bool>("IsOnRoute"), "the truck on the route");
                Thread.Sleep(TimeSpan.FromSeconds(40));
                lock (_server.Store())
                    Assert.DoesNotContain(_server.Store().Received, r => r.Operation == "Obsalia/ReceiveDeviationDriver");

                // Off the route, after six rounds the deviation is reported.
                MoveTo(34.2000, -117.3000);
                WaitForFix(34.2000, -117.3000);
                WaitUntil(() => { lock (_server.Store()) return _server.Store().Received.Any(r => r.Operation == "Obsalia/ReceiveDeviationDriver"); }, "the deviation", TimeSpan.FromSeconds(45));
                lock (_server.Store())
                {
                    var deviation = (RecieveDeviationRequest)_server.Store().Received.First(r => r.Operation == "Obsalia/ReceiveDeviationDriver").Request;
                    Assert.Equal("WO-700002", deviation.ProNumber);
                    Assert.Equal("301", deviation.RouteId);
                    Assert.Equal(34.2, deviation.Latitude);
                }
            }
        }
    }
}
