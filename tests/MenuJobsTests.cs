/*
 * Drives the app's main-menu screens end to end against a test server, each test starting its own
 * session, logging in and moving between pages by tapping named controls and waiting for each
 * page. Results are checked in three places: on view models (read on the main thread), in the
 * device's move store, and in the server fixture's store. The server's store is only read or
 * changed while holding a lock on the store object. `InitializeAsync` reseeds the server and
 * empties the device before every test, so no test relies on what another left behind.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using BRIRALIX.Drayage.TallaVio.Mobile.Common.Helpers;
using BRIRALIX.Drayage.TallaVio.Mobile.Droid;
using BRIRALIX.Drayage.TallaVio.Mobile.Droid.Infrastructure;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Helpers;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Persistence.NoSQL;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.PersistentStorage;
using BRIRALIX.Drayage.TallaVio.Mobile.Pages;
using BRIRALIX.Drayage.TallaVio.Mobile.Pages.Move;
using BRIRALIX.Drayage.TallaVio.Mobile.Resources.Strings;
using BRIRALIX.Drayage.TallaVio.Mobile.ViewModel;
using BRIRALIX.Drayage.TallaVio.Mobile.ViewModel.Move;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json;
using PCLStorage;
using Plugin.Geolocator;
using TallaVio.Server;
using Xunit;
using static TallaVio.Tests.AppSession;

namespace TallaVio.Tests
{
    /// <summary>
    /// The rest of the main menu, from the program's start, logged in
    /// as the first driver.
    /// </summary>
    public class MenuJobsTests : IAsyncLifetime
    {
        /// <summary>
        /// xUnit builds a new instance of the class for each test, so every test gets a fixture and
        /// server of its own.
        /// </summary>
        private readonly ServerFixture _server = new ServerFixture();

        /// <summary>
        /// Each test starts from the seed data, on the server and on a device that holds no moves
        /// and no queued tasks yet.
        /// </summary>
        public async Task InitializeAsync()
        {
            // The server is seeded first, then the device's moves and queued tasks are cleared and
            // the stored session expired, so the previous test's log-in is not carried into this
            // one.
            await _server.InitializeAsync();
            TestDevice.ClearMovesAndTasks();
            AppSession.ExpireSession();
        }

        public Task DisposeAsync() => _server.DisposeAsync();

        /// <summary>
        /// Only pops the top page on the main thread; callers then `WaitFor` the page that should
        /// be underneath.
        /// </summary>
        private static void Back(AppSession session) => AppSession.OnMain(() => session.App.MainPage.Navigation.PopAsync());

        /// <summary>
        /// From the main menu: opens the assigned move's detail from the assigned list.
        /// </summary>
        private static MoveDetailViewModel OpenAssignedMove(AppSession session, string externalMoveId)
        {
            // As the next wait shows, this menu arrow leads to the assigned moves list.
            session.Tap("IconArrowImage3");
            session.WaitFor<AssignedMoves>();
            var list = session.ViewModel<AssignedMovesViewModel>();
            // `Single` throws if the move number is missing from the list or appears twice, so the
            // test fails there rather than opening the wrong move.
            Run(list.SetCurrentMove, AppSession.OnMain(() => list.AssignedMoves.Single(m => m.ExternalMoveId == externalMoveId)));
            session.WaitFor<MoveDetails>();
            return session.ViewModel<MoveDetailViewModel>();
        }

        /// <summary>
        /// Copies the driver's tokens into a new set while the lock is held, so callers can compare
        /// it after the lock is released. A driver with no entry gives an empty set, which is what
        /// the log-out test waits for.
        /// </summary>
        private HashSet<string> Subscriptions(AppSession session)
        {
            lock (_server.Store())
                return _server.Store().Subscriptions.TryGetValue(session.Driver.UserName, out var tokens) ? new HashSet<string>(tokens) : new HashSet<string>();
        }

        /// <summary>
        /// The move's rates screen lists the server's rates for the driver; a refresh reads
        /// them again and shows each once.
        /// </summary>
        [Fact]
        public void PayoutRatesAreListed()
        {
            using (var session = AppSession.Start(_server))
            {
                session.LogIn();
                var detail = OpenAssignedMove(session, "WO-700002");

                Run(detail.Rates);
                session.WaitFor<PayoutRates>();
                var rates = session.ViewModel<PayoutRatesViewModel>();
                // Each rate becomes one "code=amount" string, so a single list comparison checks
                // the order, the codes and the amounts together.
                var expected = session.Driver.Rates.Select(r => r.ACCOUNTCODE + "=" + r.AMOUNT).ToList();
                // Waits for both the full count and loading to finish, so the comparison does not
                // catch a half-filled list.
                WaitUntilOnMain(() => rates.Rates.Count == expected.Count && !rates.IsLoading, "the rates");
                Assert.Equal(expected, AppSession.OnMain(() => rates.Rates.Select(r => r.ACCOUNTCODE + "=" + r.AMOUNT).ToList()));

                // After the refresh the list must equal `expected` exactly; a refresh that
                // appended the rates again would double the count.
                Run(rates.RefreshPayoutListCommand);
                WaitUntilOnMain(() => !rates.IsLoading, "the refresh");
                Assert.Equal(expected, AppSession.OnMain(() => rates.Rates.Select(r => r.ACCOUNTCODE + "=" + r.AMOUNT).ToList()));
                // No alert may have been shown during the whole session.
                Assert.Empty(session.Shown);
            }
        }

        /// <summary>
        /// Delete-history empties the completed list; a move number searched is found on the
        /// server and, added, is listed (and still listed when the list is opened again) until it
        /// is older than the history days.
        /// </summary>
        [Fact]
        public void ACompletedMoveIsFoundBySearchAndListed()
        {
            using (var session = AppSession.Start(_server))
            {
                // Holds the device's move store, which is queried directly alongside the screen.
                var readMove = TestDevice.Moves;
                session.LogIn();
                session.Tap("IconArrowImage4");
                session.WaitFor<CompletedMoves>();
                var history = session.ViewModel<HistoryMovesViewModel>();

                Run(history.DeleteHistory);
                // Waits for the device store's count for "C" to reach zero, not just for the
                // screen's list to empty.
                WaitUntilOnMain(() => readMove.GetMoveListQuantity("C") == 0, "the history to be deleted");
                Assert.Empty(AppSession.OnMain(() => history.HistoryList.ToList()));

                Run(history.SearchHistory);
                session.Enter("SearchCompletedMove", "WO-700000");
                session.Tap("SearchHistoryButton");
                // The search must return exactly one result before the first row is read.
                WaitUntilOnMain(() => history.TempHistoryList.Count == 1, "the search");
                Assert.Equal("WO-700000", AppSession.OnMain(() => history.TempHistoryList[0].ExternalMoveId));

                Run(history.AddToHistoryButtonAsync);
                // The history must hold exactly this one move, in this order, after the add.
                WaitUntilOnMain(() => history.HistoryList.Select(m => m.ExternalMoveId).SequenceEqual(new[] { "WO-700000" }), "the move to be added");

                Back(session);
                session.WaitFor<MainMenu>();
                session.Tap("IconArrowImage4");
                session.WaitFor<CompletedMoves>();
                // Opening the screen again creates a new view model, so the move now has to come
                // from the device store rather than the old list.
                history = session.ViewModel<HistoryMovesViewModel>();
                WaitUntilOnMain(() => history.HistoryList.Select(m => m.ExternalMoveId).SequenceEqual(new[] { "WO-700000" }), "the history list");

                // Longer ago than the history keeps moves (seven days at most), it is dropped.
                var move = readMove.GetMoveById("WO-700000");
                // Stored in the MM/dd/yyyy HH:mm layout with the invariant culture; eight days
                // back lies past the seven-day limit.
                move.TimeFinishMove = DateTime.Now.AddDays(-8).ToString("MM/dd/yyyy HH:mm", CultureInfo.InvariantCulture);
                readMove.UpdateMove(move);
                Run(history.RefreshHistory);
                // The old move must leave both the list and the device store.
                WaitUntilOnMain(() => history.HistoryList.Count == 0 && readMove.GetMoveListQuantity("C") == 0, "the old move to be dropped");
            }
        }

        /// <summary>
        /// The history days and the log flag saved are shown again after a restart; "send
        /// log" hands a zip holding today's log to the share manager; refresh master data reads
        /// the commodities and equipment sizes the server has now.
        /// </summary>
        [Fact]
        public void SettingsAreKeptAndTheLogIsZipped()
        {
            using (var session = AppSession.Start(_server))
            {
                session.LogIn();
                Run(session.ViewModel<MainMenuViewModel>().GoToSettingsCommand);
                session.WaitFor<Configuration>();
                var settings = session.ViewModel<ConfigurationViewModel>();
                // Both values are set on the main thread, as the other view-model accesses in
                // these tests are.
                AppSession.OnMain(() => settings.selectedDelHistoryDays = "3");
                AppSession.OnMain(() => settings.IsLogEnabled = false);
                session.Tap("SettingsSaveButton");
                // An alert is recorded as "title: message"; here the settings title with the
                // save-success text.
                Assert.Equal($"{AppResources.action_settings}: {AppResources.lblSaveSuccess}", session.WaitForAlert());

                session.Restart();
                // After a restart a logged-in session goes straight to the main menu; after
                // log-out, a restart shows Login instead.
                session.WaitFor<MainMenu>();
                Run(session.ViewModel<MainMenuViewModel>().GoToSettingsCommand);
                session.WaitFor<Configuration>();
                settings = session.ViewModel<ConfigurationViewModel>();
                Assert.Equal("3", AppSession.OnMain(() => settings.selectedDelHistoryDays));
                Assert.False(AppSession.OnMain(() => settings.IsLogEnabled));

                // Any earlier zip is deleted so the wait below can only be satisfied by a file
                // this send creates.
                var shared = Path.Combine(FileSystem.Current.LocalStorage.Path, "Shared", "TallaVioZip.zip");
                if (File.Exists(shared))
                    File.Delete(shared);
                AppSession.OnMain(() => settings.IsLogEnabled = true);
                Run(settings.SendLogCommand);
                WaitUntilOnMain(() => File.Exists(shared), "the shared zip");
                using (var zip = ZipFile.OpenRead(shared))
                    Assert.Contains($"{DateTime.Today:yyyy-MM-dd}.log", zip.Entries.Select(e => e.Name));

                lock (_server.Store())
                {
                    var commodities = _server.Seed.PieceTypeAndCommodities;
                    // Each master-data array is replaced by a new one with a single item appended,
                    // so the server has one more commodity and one more size than the seed.
                    commodities.CommoditiesList = commodities.CommoditiesList.Append(new BECommodities { Code = "MCH", Description = "Machinery" }).ToArray();
                    var sizes = _server.Seed.EquipmentSizeTypes;
                    sizes.EqpSizeTypes = sizes.EqpSizeTypes.Append(new BEEquipmentSizeType { EqpSizeTypeId = 99, EqpSizeTypeCode = "45HC" }).ToArray();
                }
                Run(settings.RefreshMasterDataCommand);
                // The counts are compared with the lengths the seed has now, so both appended
                // items must have been read.
                WaitUntilOnMain(() => SessionParameters.CommoditiesRepositoryCount == _server.Seed.PieceTypeAndCommodities.CommoditiesList.Length
                                      && SessionParameters.EquipmentSizeTypeRepositoryCount == _server.Seed.EquipmentSizeTypes.EqpSizeTypes.Length
                                      && !settings.IsLoading, "the master data");
                Assert.False(string.IsNullOrEmpty(AppSession.OnMain(() => settings.MasterDataLastUpdate)));
                // Exactly one alert is recorded for the session: the save alert above.
                Assert.Single(session.Shown);
            }
        }

        /// <summary>
        /// After log-in the server holds the push stand-in's device token; log-out stops the
        /// background services (their GPS listening ends), clears the session, unsubscribes and
        /// shows Login, and a restart shows Login too.
        /// </summary>
        [Fact]
        public void LogOutUnsubscribesAndShowsLogin()
        {
            using (var session = AppSession.Start(_server))
            {
                session.LogIn();
                // `SetEquals` requires exactly the push device token and no other subscription.
                WaitUntilOnMain(() => Subscriptions(session).SetEquals(new[] { PushNotifications.DeviceToken }), "the subscription");
                // Shows the background services are running before log-out, so the later check
                // that the GPS is not listening means something.
                WaitUntilOnMain(() => CrossGeolocator.Current.IsListening, "the background services to listen to the GPS");

                Run(session.ViewModel<MainMenuViewModel>().LogOutCommand);
                session.WaitFor<Login>();
                WaitUntilOnMain(() => Subscriptions(session).Count == 0, "the unsubscription");
                // A default `DateTime` stored under "Security.Expiration" shows the session has
                // been cleared.
                WaitUntilOnMain(() => new PersistentStorageManager().ReadValue<DateTime>("Security.Expiration") == default(DateTime), "the session to be cleared");
                // Checked once the waits above have passed.
                Assert.False(CrossGeolocator.Current.IsListening);

                session.Restart();
                session.WaitFor<Login>();
            }
        }

        /// <summary>
        /// A notification tapped while another screen is shown returns to the main menu, and
        /// the refresh that follows brings in the move the server added.
        /// </summary>
        [Fact]
        public void APushTapBringsANewMoveIn()
        {
            using (var session = AppSession.Start(_server))
            {
                session.LogIn();
                var menu = session.ViewModel<MainMenuViewModel>();
                WaitUntilOnMain(() => menu.TotalAssignedMoves > 0, "the assigned moves");
                // The count is read before the server gains the new move, so the assertion below
                // expects exactly one more.
                var assigned = AppSession.OnMain(() => menu.TotalAssignedMoves);
                Run(menu.GoToSettingsCommand);
                session.WaitFor<Configuration>();

                lock (_server.Store())
                {
                    // The JSON round trip makes a separate copy, so changing its ids leaves the
                    // seeded WO-700002 move untouched.
                    var added = JsonConvert.DeserializeObject<Move>(JsonConvert.SerializeObject(_server.Seed.Moves.Single(m => m.Detail.ExternalMoveId == "WO-700002")));
                    added.Detail.MoveId = 70009;
                    added.Detail.ExternalMoveId = "WO-700009";
                    _server.Seed.Moves.Add(added);
                }
                // Simulates tapping a NewMove notification while the settings screen is showing.
                PushNotifications.OnNewIntent(new Dictionary<string, string> { { "type", "NewMove" }, { "subType", "" }, { "typeNotifId", "1" } });

                // `Assert.Same` checks the menu returns with the same view model instance, so its
                // earlier count can be compared.
                Assert.Same(menu, session.WaitFor<MainMenu>().BindingContext);
                WaitUntilOnMain(() => menu.TotalAssignedMoves == assigned + 1, "the new move");
            }
        }

        /// <summary>
        /// The move-events screen shows the times of the move's events the server recorded,
        /// and none for those still to come; the map screens pin the move's origin and destination.
        /// </summary>
        [Fact]
        public void TheEventsAndTheMapShowTheMove()
        {
            using (var session = AppSession.Start(_server))
            {
                session.LogIn();
                lock (_server.Store())
                {
                    // Only the origin arrival and departure get times; the destination events stay
                    // unrecorded.
                    _server.Move("WO-700002").OriginArrivalDate = "12/01/2026 08:10";
                    _server.Move("WO-700002").OriginDepartureDate = "12/01/2026 08:55";
                }
                session.Tap("refreshmoves");
                // The refresh ends in an alert; waiting for it ensures the new dates have been
                // read before the move is opened.
                session.WaitForAlert();
                var detail = OpenAssignedMove(session, "WO-700002");

                Run(detail.ViewEvents);
                session.WaitFor<MoveEvents>();
                Assert.Equal("12/01/2026 08:10", session.TextOf("EventOriginArrivalDetailLabel"));
                Assert.Equal("12/01/2026 08:55", session.TextOf("EventOriginDepartureDetailLabel"));
                // Events not yet recorded show an empty label.
                Assert.Equal("", session.TextOf("EventDestinationArrivalDetailLabel"));
                Assert.Equal("", session.TextOf("EventDestinationDepartureDetailLabel"));

                // The server's copy of the move supplies the expected coordinates for both maps.
                var move = _server.Move("WO-700002");
                Back(session);
                session.WaitFor<MoveDetails>();
                session.Tap("lblOriginInfo");
                session.WaitFor<MoveDetailsMapView>();
                // Exactly one pin must carry the "GEOFENCE_POINT" label; its position is read on
                // the main thread.
                var pin = AppSession.OnMain(() => session.ViewModel<MoveDetailMapViewModel>().PinLocation.Single(p => p.Label == "GEOFENCE_POINT").Position);
                // `.Value` reads the server's nullable coordinates and throws if the seed leaves
                // them null.
                Assert.Equal((move.OriginLatitude.Value, move.OriginLongitude.Value), (pin.Latitude, pin.Longitude));

                Back(session);
                session.WaitFor<MoveDetails>();
                session.Tap("lblDestinationInfo");
                session.WaitFor<MoveDetailsMapView>();
                pin = AppSession.OnMain(() => session.ViewModel<MoveDetailMapViewModel>().PinLocation.Single(p => p.Label == "GEOFENCE_POINT").Position);
                Assert.Equal((move.DestinationLatitude.Value, move.DestinationLongitude.Value), (pin.Latitude, pin.Longitude));
            }
        }
    }
}
