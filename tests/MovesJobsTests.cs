using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using BRIRALIX.Drayage.TallaVio.Mobile.Droid.Helpers;
using BRIRALIX.Drayage.TallaVio.Mobile.Droid.Infrastructure;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.Constant;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.Tasks.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Helpers;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.BackgroundTasks;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Persistence.NoSQL;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.PersistentStorage;
using BRIRALIX.Drayage.TallaVio.Mobile.Pages;
using BRIRALIX.Drayage.TallaVio.Mobile.Pages.Move;
using BRIRALIX.Drayage.TallaVio.Mobile.Resources.Strings;
using BRIRALIX.Drayage.TallaVio.Mobile.ViewModel;
using BRIRALIX.Drayage.TallaVio.Mobile.ViewModel.Move;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json;
using TallaVio.Server;
using Xunit;
using static TallaVio.Tests.AppSession;

namespace TallaVio.Tests
{
    /// <summary>
    /// The driver's moves, from the program's start, logged in as the
    /// first driver, against the back end's stand-in.
    /// </summary>
    public class MovesJobsTests : IAsyncLifetime
    {
        private const string MoveId = "WO-700001";

        private readonly ServerFixture _server = new ServerFixture();

        /// <summary>
        /// Each test starts from the seed data, on the server and on a device that holds no moves
        /// and no queued tasks, online and away from every facility.
        /// </summary>
        public async Task InitializeAsync()
        {
            await _server.InitializeAsync();
            TestDevice.ClearMovesAndTasks();
            TaskManager.Current?.CleanUpTaskRepository();
            File.Delete(DeviceSettingsService.OfflineSwitchPath);
            File.Delete(TestDevice.PositionFile);
            // The fix the last test left stored would put the truck at one of its facilities
            new GpsRepository(new AndroidPlatformFactory()).Delete(ViewConstants.GPS_NAME);
            AppSession.ExpireSession();
        }

        public Task DisposeAsync()
        {
            File.Delete(DeviceSettingsService.OfflineSwitchPath);
            File.Delete(TestDevice.PositionFile);
            return _server.DisposeAsync();
        }

        /// <summary>
        /// Puts the truck there (the GPS stand-in's file) and waits until the app has read it.
        /// </summary>
        private static void SetPosition(double latitude, double longitude)
        {
            File.WriteAllText(TestDevice.PositionFile, FormattableString.Invariant($"{latitude},{longitude}"));
            var gps = new GpsRepository(new AndroidPlatformFactory());
            WaitUntil(() => gps.FindByKey(ViewConstants.GPS_NAME)?.LatitudeGps == Math.Round(latitude, 6), "the app to read the position");
        }

        private static void SetOffline(bool offline)
        {
            if (offline)
                File.WriteAllText(DeviceSettingsService.OfflineSwitchPath, string.Empty);
            else
                File.Delete(DeviceSettingsService.OfflineSwitchPath);
        }

        /// <summary>
        /// A minute passes, as between two events (the app refuses an event within a minute of
        /// the last one it confirmed).
        /// </summary>
        private static void AMinutePasses()
        {
            var storage = new PersistentStorageManager();
            var last = storage.ReadValue<DateTime>("ShareSaveDateHour");
            if (last != default(DateTime))
                storage.AddValue("ShareSaveDateHour", last.AddMinutes(-1));
        }

        /// <summary>
        /// From the main menu: taps Start on the move's row of the assigned list and waits until
        /// the server holds it started and the detail screen shows it in progress.
        /// </summary>
        private MoveDetailViewModel StartMove(AppSession session, string externalMoveId)
        {
            session.Tap("IconArrowImage3");
            session.WaitFor<AssignedMoves>();
            session.TapInRow<BEMoveDetail>(m => m.ExternalMoveId == externalMoveId, "btnStartMove");
            WaitUntil(() => _server.Move(externalMoveId).MoveStatus == BEMoveDetail.STATUS_STARTED, "the server to hold the move started");
            session.WaitFor<MoveDetails>();
            var detail = session.ViewModel<MoveDetailViewModel>();
            WaitUntil(() => AppSession.OnMain(() => detail.DetailGeneral.OnGoing), "the detail screen to show the move in progress");
            return detail;
        }

        /// <summary>
        /// Taps one of the detail screen's arrival and departure buttons at that place, once a
        /// minute has passed, and waits until the app has confirmed the event.
        /// </summary>
        private static void SendEvent(MoveDetailViewModel detail, ICommand command, double latitude, double longitude)
        {
            SetPosition(latitude, longitude);
            AMinutePasses();
            var state = AppSession.OnMain(() => detail.DetailGeneral.CurrentState());
            Run(command);
            WaitUntil(() => !MoveHelper.IsEventBusy && AppSession.OnMain(() => detail.DetailGeneral.CurrentState()) != state, "the event to be confirmed");
        }

        private static void WaitForTheDeviceToHold(string externalMoveId, string status)
        {
            var moves = TestDevice.Moves;
            WaitUntil(() => moves.GetMoveById(externalMoveId)?.MoveStatus == status, $"the device to hold {externalMoveId} in status {status}");
        }

        private static MainMenuViewModel BackToTheMainMenu(AppSession session)
        {
            AppSession.OnMain(() => session.App.MainPage.Navigation.PopToRootAsync());
            session.WaitFor<MainMenu>();
            return session.ViewModel<MainMenuViewModel>();
        }

        /// <summary>
        /// From the main menu: an arrival at the origin of a started move made with the network
        /// down, which the app keeps in its store-and-forward queue; back on the main menu.
        /// </summary>
        private MainMenuViewModel QueueAnArrivalOffline(AppSession session)
        {
            var detail = StartMove(session, MoveId);
            var move = _server.Move(MoveId);
            SetOffline(true);
            SendEvent(detail, detail.ToManualOA, move.OriginLatitude.Value, move.OriginLongitude.Value);
            Assert.Empty(_server.Store().Events);
            return BackToTheMainMenu(session);
        }

        private StoreForwardViewModel OpenStoreAndForward(AppSession session)
        {
            WaitUntil(() => session.ViewModel<MainMenuViewModel>().TotalStoreForward == 1, "the menu to count the queued arrival");
            session.Tap("IconArrowImage5");
            session.WaitFor<StoreAndForwardView>();
            return session.ViewModel<StoreForwardViewModel>();
        }

        /// <summary>
        /// The main menu's refresh downloads the plan and shows the seed data's counts; a move
        /// the server adds shows after the next refresh.
        /// </summary>
        [Fact]
        public void RefreshShowsTheServersCounts()
        {
            using (var session = AppSession.Start(_server))
            {
                session.LogIn();
                var updated = $"{AppResources.titleInfo}: {AppResources.dataUpdatedMessage}";
                session.Tap("refreshmoves");
                WaitUntil(() => session.Shown.Count(s => s == updated) == 1, "the refresh");
                var menu = session.ViewModel<MainMenuViewModel>();
                WaitUntil(() => (menu.TotalAssignedMoves, menu.TotalPlannedMoves, menu.TotalHistoryMoves, menu.TotalErrorMoves) == (2, 1, 0, 0), "the seed data's counts");

                var added = JsonConvert.DeserializeObject<Move>(JsonConvert.SerializeObject(_server.Seed.Moves.First(m => m.Detail.ExternalMoveId == MoveId)));
                added.Detail.MoveId = 70009;
                added.Detail.ExternalMoveId = "WO-700009";
                lock (_server.Store())
                    _server.Seed.Moves.Add(added);
                session.Tap("refreshmoves");
                WaitUntil(() => session.Shown.Count(s => s == updated) == 2, "the second refresh");
                WaitUntil(() => menu.TotalAssignedMoves == 3, "the menu to count the added move");
            }
        }

        /// <summary>
        /// Starting an assigned move from the assigned list sends the start; the server holds
        /// the move started and the detail screen shows it in progress.
        /// </summary>
        [Fact]
        public void StartingAnAssignedMoveShowsItInProgress()
        {
            using (var session = AppSession.Start(_server))
            {
                session.LogIn();
                var detail = StartMove(session, MoveId);

                Assert.Equal(MoveId, AppSession.OnMain(() => detail.DetailGeneral.ExternalMoveId));
                Assert.Contains(_server.Store().Received, r => r.Operation == "Moves/StartMove" && r.Result == 0);
            }
        }

        /// <summary>
        /// Accepting the planned move sends the acceptance; on the next refresh it is an
        /// assigned move, on the server and in the menu's counts.
        /// </summary>
        [Fact]
        public void AcceptingAPlannedMoveMakesItAssigned()
        {
            using (var session = AppSession.Start(_server))
            {
                session.LogIn();
                session.Tap("IconArrowImage2");
                session.WaitFor<PlannedMovesView>();
                session.Tap("PlannedMovesAcceptBtn");
                session.WaitFor<MainMenu>();
                Assert.Equal(BEMoveDetail.STATUS_ASSIGNED, _server.Move("WO-700003").MoveStatus);

                session.Tap("refreshmoves");
                WaitUntil(() => session.Shown.Contains($"{AppResources.titleInfo}: {AppResources.dataUpdatedMessage}"), "the refresh");
                var menu = session.ViewModel<MainMenuViewModel>();
                WaitUntil(() => (menu.TotalAssignedMoves, menu.TotalPlannedMoves) == (3, 0), "three assigned moves and no planned one");
            }
        }

        /// <summary>
        /// Once the started move's last event is sent the app finishes it; the server
        /// holds it completed, and it leaves the assigned moves for the completed ones, where it is
        /// listed.
        /// </summary>
        [Fact]
        public void FinishingAStartedMoveCompletesIt()
        {
            using (var session = AppSession.Start(_server))
            {
                session.LogIn();
                var detail = StartMove(session, MoveId);
                var move = _server.Move(MoveId);
                SendEvent(detail, detail.ToManualOA, move.OriginLatitude.Value, move.OriginLongitude.Value);
                SendEvent(detail, detail.ToManualOD, move.OriginLatitude.Value, move.OriginLongitude.Value);
                SendEvent(detail, detail.ToManualDA, move.DestinationLatitude.Value, move.DestinationLongitude.Value);
                SendEvent(detail, detail.ToManualDD, move.DestinationLatitude.Value, move.DestinationLongitude.Value);

                WaitUntil(() => move.MoveStatus == BEMoveDetail.STATUS_COMPLETED, "the server to hold the move completed");
                Assert.Contains(_server.Store().Received, r => r.Operation == "Moves/FinishMove" && r.Result == 0);
                WaitForTheDeviceToHold(MoveId, BEMoveDetail.STATUS_COMPLETED);
                var menu = BackToTheMainMenu(session);
                WaitUntilOnMain(() => (menu.TotalAssignedMoves, menu.TotalHistoryMoves) == (1, 1), "one assigned move and one completed");
                session.Tap("IconArrowImage4");
                session.WaitFor<CompletedMoves>();
                var history = session.ViewModel<HistoryMovesViewModel>();
                WaitUntilOnMain(() => history.HistoryList.Select(m => m.ExternalMoveId).SequenceEqual(new[] { MoveId }), "the completed move listed");
            }
        }

        /// <summary>
        /// A started move stopped from the detail screen's menu is held stopped, on the server
        /// and in the app, and no longer ongoing, so another assigned move shows its Start button.
        /// </summary>
        [Fact]
        public void StoppingAStartedMoveLetsAnotherStart()
        {
            using (var session = AppSession.Start(_server))
            {
                session.LogIn();
                var detail = StartMove(session, MoveId);

                session.ChooseFromMenu(AppResources.menu_manual_ad_stop_move);

                WaitUntil(() => _server.Move(MoveId).MoveStatus == BEMoveDetail.STATUS_STOPPED, "the server to hold the move stopped");
                WaitUntilOnMain(() => detail.DetailGeneral.MoveStatus == BEMoveDetail.STATUS_STOPPED && !detail.DetailGeneral.OnGoing, "the app to hold the move stopped");
                WaitForTheDeviceToHold(MoveId, BEMoveDetail.STATUS_STOPPED);
                Assert.Null(TestDevice.Moves.GetOnGoingMove());
                BackToTheMainMenu(session);
                session.Tap("IconArrowImage3");
                session.WaitFor<AssignedMoves>();
                Assert.True(AppSession.OnMain(() => session.FindInRow<BEMoveDetail>(m => m.ExternalMoveId == "WO-700002", "btnStartMove").IsVisible));
            }
        }

        /// <summary>
        /// A started bobtail move is completed from its button on the move screen: its four
        /// events are sent and the server holds it completed.
        /// </summary>
        [Fact]
        public void ABobtailMoveIsCompletedFromItsButton()
        {
            _server.Move(MoveId).LoadType = "B";
            using (var session = AppSession.Start(_server))
            {
                session.LogIn();
                StartMove(session, MoveId);

                session.Tap("btnCompleteBobtail");

                WaitUntil(() => _server.Move(MoveId).MoveStatus == BEMoveDetail.STATUS_COMPLETED, "the server to hold the move completed");
                lock (_server.Store())
                    Assert.Equal(new[] { "OA", "OD", "DA", "DD" }, _server.Store().Events.Select(e => e.OriginDestinationIndicator + e.ArriveDepartIndicator));
                WaitForTheDeviceToHold(MoveId, BEMoveDetail.STATUS_COMPLETED);
            }
        }

        /// <summary>
        /// A bobtail move carries no equipment, so its events at a container yard, where the
        /// equipment's damage must be reported, are sent without asking for that report.
        /// </summary>
        [Fact]
        public void ABobtailMovesEventsNeedNoEquipmentReport()
        {
            var move = _server.Move(MoveId);
            move.LoadType = "B";
            move.DelFacilityUseTypeID = BEMoveDetail.CY_FACILITY_ID;
            using (var session = AppSession.Start(_server))
            {
                session.LogIn();
                var detail = StartMove(session, MoveId);
                SendEvent(detail, detail.ToManualOA, move.OriginLatitude.Value, move.OriginLongitude.Value);
                SendEvent(detail, detail.ToManualOD, move.OriginLatitude.Value, move.OriginLongitude.Value);
                SendEvent(detail, detail.ToManualDA, move.DestinationLatitude.Value, move.DestinationLongitude.Value);
                SendEvent(detail, detail.ToManualDD, move.DestinationLatitude.Value, move.DestinationLongitude.Value);

                WaitUntil(() => move.MoveStatus == BEMoveDetail.STATUS_COMPLETED, "the server to hold the move completed");
            }
        }

        /// <summary>
        /// The move screen's refresh downloads the move again and shows what the server changed.
        /// </summary>
        [Fact]
        public void TheMoveScreensRefreshShowsTheServersChange()
        {
            using (var session = AppSession.Start(_server))
            {
                session.LogIn();
                var detail = StartMove(session, MoveId);
                lock (_server.Store())
                    _server.Move(MoveId).DestinationCity = "Carson";

                session.Tap("btnRefreshMove");

                WaitUntilOnMain(() => detail.DestinationInfo.StartsWith("Carson,"), "the changed destination");
            }
        }

        /// <summary>
        /// An arrival at the origin tapped too far from it is refused with its message; tapped
        /// at the origin, the server holds it with its time and position.
        /// </summary>
        [Fact]
        public void AnArrivalAtTheOriginIsSentFromThereOnly()
        {
            using (var session = AppSession.Start(_server))
            {
                session.LogIn();
                var detail = StartMove(session, MoveId);
                var move = _server.Move(MoveId);

                SetPosition(move.OriginLatitude.Value + 0.1, move.OriginLongitude.Value);
                AMinutePasses();
                Run(detail.ToManualOA);
                var refusal = $"{AppResources.error}: {string.Format(AppResources.error_msg_event_threshold_distance, 1.5)}";
                WaitUntil(() => session.Shown.Contains(refusal), "the refusal");
                Assert.Empty(_server.Store().Events);

                SendEvent(detail, detail.ToManualOA, move.OriginLatitude.Value, move.OriginLongitude.Value);
                var arrival = Assert.Single(_server.Store().Events);
                Assert.Equal((MoveId, "O", "A", "Manual"), (arrival.ExternalMoveId, arrival.OriginDestinationIndicator, arrival.ArriveDepartIndicator, arrival.Source));
                Assert.Equal(move.OriginLatitude.Value, arrival.Latitude.Value, 3);
                Assert.Equal(move.OriginLongitude.Value, arrival.Longitude.Value, 3);
                Assert.False(string.IsNullOrEmpty(move.OriginArrivalDate));
            }
        }

        /// <summary>
        /// An arrival made with the network down is queued and listed on the store-and-forward
        /// screen; once the network is back, sync-now sends it and the list empties.
        /// </summary>
        [Fact]
        public void AnArrivalMadeOfflineIsSentWhenOnline()
        {
            using (var session = AppSession.Start(_server))
            {
                session.LogIn();
                QueueAnArrivalOffline(session);
                var queue = OpenStoreAndForward(session);
                var group = Assert.Single(AppSession.OnMain(() => queue.PendentTasks.ToList()));
                Assert.Equal(MoveId, group.Tag);
                var arrivalTask = Assert.Single(group);
                Assert.Equal((TaskType.UpdateStateOrderTask, MoveId, false), (arrivalTask.TaskType, arrivalTask.ExternalMoveId, arrivalTask.Completed));

                SetOffline(false);
                Run(queue.SyncNowCommand);
                WaitUntil(() => AppSession.OnMain(() => queue.PendentTasks.Count) == 0, "the queue to empty");
                var arrival = Assert.Single(_server.Store().Events);
                Assert.Equal((MoveId, "O", "A"), (arrival.ExternalMoveId, arrival.OriginDestinationIndicator, arrival.ArriveDepartIndicator));
            }
        }

        /// <summary>
        /// A queued task that fails (its move was given to another driver meanwhile, which the
        /// server answers with an error the app retries) is kept and its try counted, which the
        /// retry back-off and the discard after too many tries read.
        /// </summary>
        [Fact]
        public void AFailedTryOfAQueuedTaskIsCounted()
        {
            using (var session = AppSession.Start(_server))
            {
                session.LogIn();
                QueueAnArrivalOffline(session);
                var queue = OpenStoreAndForward(session);
                lock (_server.Store())
                    _server.Seed.Moves.Single(m => m.Detail.ExternalMoveId == MoveId).Driver = _server.Seed.Drivers[1].UserName;

                SetOffline(false);
                Run(queue.SyncNowCommand);
                WaitUntil(() => _server.Store().Received.Any(r => r.Operation == "Moves/SendTheUpdatedStatusForAnOrder"), "the try");
                WaitUntil(() => TaskManager.Current.TasksQueue.Single().ExecutionTimes == 1, "the failed try to be counted");
                Assert.Single(AppSession.OnMain(() => queue.PendentTasks.ToList()));
            }
        }

        /// <summary>
        /// A queued arrival the server refuses for good (the move was closed meanwhile) is
        /// discarded, and its move shows on the error-moves screen.
        /// </summary>
        [Fact]
        public void ARejectedTaskPutsItsMoveOnTheErrorList()
        {
            using (var session = AppSession.Start(_server))
            {
                session.LogIn();
                QueueAnArrivalOffline(session);
                var queue = OpenStoreAndForward(session);
                lock (_server.Store())
                    _server.Move(MoveId).MoveStatus = BEMoveDetail.STATUS_COMPLETED;

                SetOffline(false);
                Run(queue.SyncNowCommand);
                WaitUntil(() => AppSession.OnMain(() => queue.PendentTasks.Count) == 0, "the queue to empty");
                Assert.Contains(_server.Store().Received, r => r.Operation == "Moves/SendTheUpdatedStatusForAnOrder" && r.Result == 102);
                var menu = BackToTheMainMenu(session);
                WaitUntil(() => menu.TotalErrorMoves == 1, "the menu to count the error move");
                session.Tap("IconArrowImage6");
                session.WaitFor<ErrorMoves>();
                var errors = session.ViewModel<ErrorMovesViewModel>();
                Assert.Equal(MoveId, AppSession.OnMain(() => Assert.Single(errors.ErrorMovesList).ExternalMoveId));
            }
        }
    }
}
