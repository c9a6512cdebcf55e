/*
 * Runs the app's login and move-download tasks end to end against the server fixture, the same way
 * the app queues and runs them. The constructor points the app configuration at the fixture's URL
 * and wires one storage manager into the identity service, the moves client and the TaskManager.
 * Tokens a login writes there are what the later order-move download sends. Each test first clears
 * the state it checks (the session keys or the move repository), because the storage and
 * repositories outlive a single test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using BRIRALIX.Drayage.TallaVio.Mobile.Domain.Tasks.Login;
using BRIRALIX.Drayage.TallaVio.Mobile.Domain.Tasks.OrderMoves;
using BRIRALIX.Drayage.TallaVio.Mobile.Droid;
using BRIRALIX.Drayage.TallaVio.Mobile.Droid.Infrastructure;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.Tasks.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Helpers;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.BackgroundTasks;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Persistence.NoSQL;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.PersistentStorage;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Security;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Settings;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices.REST.Clients;
using TallaVio.Server;
using TELDEVIA.Xamarin.Forms.Logging.Abstract;
using Xunit;

namespace TallaVio.Tests
{
    /// <summary>
    /// The domain's tasks run through TaskManager and its runners against the back end's stand-in.
    /// </summary>
    public class DomainTests : IClassFixture<ServerFixture>
    {
        /// <summary>
        /// Swallows every log call, so the runners and the task manager can log without any output.
        /// </summary>
        private class NoLogger : ILogger
        {
            public void Log(string category, string message) { }
            public void LogError(string message) { }
            public void LogWarning(string message) { }
            public void LogInfo(string message) { }
            public void LogEvent(string eventName, IDictionary<string, string> details = null) { }
        }

        private readonly ServerFixture _server;
        private readonly Driver _driver;
        /// <summary>
        /// One instance shared by the security service, MovesClient and TaskManager below;
        /// ForgetSession removes keys from this same store.
        /// </summary>
        private readonly PersistentStorageManager _storage = new PersistentStorageManager();
        private readonly AndroidPlatformFactory _platform = new AndroidPlatformFactory();
        private readonly ILogger _logger = new NoLogger();
        private readonly ReadOnGoingMove _readMove;
        private readonly TaskManager _taskManager;

        public DomainTests(ServerFixture server)
        {
            FormsPlatform.Init();
            _server = server;
            // Every test in this class logs in as the first seeded driver and compares results
            // against that driver's seed data.
            _driver = server.Seed.Drivers[0];
            // In-memory app settings whose Service.Url is the fixture's address; after Initialise,
            // InstanceConfigurationManager.Current hands that address to MovesClient.
            var config = $"<configuration><appSettings><add key=\"Service.Url\" value=\"{server.Url}\" />" +
                         "<add key=\"Service.TimeoutInMs\" value=\"30\" /></appSettings></configuration>";
            PCLAppConfig.ConfigurationManager.Initialise(new MemoryStream(Encoding.UTF8.GetBytes(config)));

            // Built with the seed's client id and secret, so the fixture's identity endpoint
            // accepts it; it reads and writes tokens in _storage.
            var security = new IdentitySecurityService(server.Url, server.Seed.ClientId, server.Seed.ClientSecret, "tallavio.api offline_access", _storage);
            var moves = new MovesClient(_storage, InstanceConfigurationManager.Current, security);
            _readMove = new ReadOnGoingMove(new MoveDetailRepository(_platform), _logger);
            // Only these two runners are registered, so this TaskManager can run LoginTask and
            // OrderMove and no other task types.
            var runners = new OperationTask[]
            {
                new LoginTaskRunner(security, _storage, moves),
                // No message bus: the moves download never publishes on it.
                new OrderMovesQueryTask(moves, _storage, null, new UserRepository(_platform), _readMove,
                    new BePieceTypeCommoditiesRepository(_platform), _logger, new BeEquipmentSizeTypesRepository(_platform),
                    new SendRailBillingRepository(_platform), new PeelPileRepository(_platform))
            };
            _taskManager = new TaskManager(_storage, new TasksRepository(_platform), new TaskRunnerFactory(runners), _logger, _readMove);
        }

        /// <summary>
        /// Every field but the password is fixed, so the success and failure tests differ only in
        /// the password they send.
        /// </summary>
        private Task<BEResult> Login(string password)
        {
            return _taskManager.ExecuteTaskAsync<BEResult>(new LoginTask
            {
                User = _driver.UserName,
                Password = password,
                Imei = "356938035643809",
                Version = "1.0",
                DeviceOs = "Android",
                FormattedDate = "20260601 08:00:00",
                Timezone = "America/Chicago"
            });
        }

        /// <summary>
        /// Removes the token, refresh token and expiry, so the storage assertions see only what the
        /// login under test wrote.
        /// </summary>
        private void ForgetSession()
        {
            _storage.RemoveValue("Security.Token");
            _storage.RemoveValue("Security.RefreshToken");
            _storage.RemoveValue("Security.Expiration");
        }

        [Fact]
        public void EveryRunnerServesTheTypeItsTaskDeclares()
        {
            // Each runner of the domain, built with empty services: the factory refuses two runners
            // of one type, and each runner's task class must declare the runner's type.
            // Two runners keep services in static fields, shared with the app's runners (built once
            // per process): those are put back, so that a later test's app keeps them.
            var statics = (ChangeMoveTaskRunner._readMove, ChangeMoveTaskRunner._peelPileRepository, OrderMovesQueryTask._peelPileRepository);
            // new object[n] holds n nulls, so each concrete OperationTask is built through its
            // first constructor with every argument null.
            var runners = typeof(OrderMovesQueryTask).Assembly.GetTypes()
                .Where(t => !t.IsAbstract && typeof(OperationTask).IsAssignableFrom(t))
                .Select(t => t.GetConstructors().First())
                .Select(c => (OperationTask)c.Invoke(new object[c.GetParameters().Length]))
                .ToList();
            (ChangeMoveTaskRunner._readMove, ChangeMoveTaskRunner._peelPileRepository, OrderMovesQueryTask._peelPileRepository) = statics;
            var factory = new TaskRunnerFactory(runners);

            foreach (var runner in runners)
            {
                // Climbs base types until it reaches BackgroundTask<,>; its first generic argument
                // is the task class the runner handles, such as KeyStoneTask for a
                // BackgroundTask<KeyStoneTask, BEResult>.
                var baseType = runner.GetType().BaseType;
                while (baseType.GetGenericTypeDefinition() != typeof(BackgroundTask<,>))
                {
                    baseType = baseType.BaseType;
                }
                // The task class is created through its parameterless constructor just to read its
                // TaskType; the factory must return this very runner instance for that type.
                var task = (TaskDefinition)Activator.CreateInstance(baseType.GetGenericArguments()[0]);
                Assert.True(ReferenceEquals(runner, factory.GetRunnerByType(task.TaskType)),
                    $"{task.GetType().Name} declares {task.TaskType}, but its runner {runner.GetType().Name} serves {runner.Type}");
            }
        }

        [Fact]
        public async Task LoginStoresTheTokensAndVerifiesTheDriver()
        {
            // Clears the session first, so the tokens asserted below can only come from this
            // login.
            ForgetSession();

            var result = await Login(_driver.Password);

            Assert.True(result.IsCorrect, result.ResultMessage);
            Assert.Equal(_driver.ViewRates, result.ViewRates);
            Assert.False(string.IsNullOrEmpty(_storage.ReadSensitiveValue<string>("Security.Token")));
            Assert.False(string.IsNullOrEmpty(_storage.ReadSensitiveValue<string>("Security.RefreshToken")));
            // The stored expiry is a UTC time; the check only needs it to be more than 50 minutes
            // after now.
            Assert.True(_storage.ReadValue<DateTime>("Security.Expiration") > DateTime.UtcNow.AddMinutes(50));
        }

        [Fact]
        public async Task LoginWithAWrongPasswordFailsAndStoresNothing()
        {
            ForgetSession();

            var result = await Login(_driver.Password + "-wrong");

            // A rejected login comes back as Result 1 with this exact message.
            Assert.Equal(1, result.Result);
            Assert.Equal("Invalid user name or password.", result.ResultMessage);
            Assert.Null(_storage.ReadSensitiveValue<string>("Security.Token"));
            Assert.Null(_storage.ReadSensitiveValue<string>("Security.RefreshToken"));
            // A removed key reads back as default(DateTime), which is what shows no expiry was
            // written.
            Assert.Equal(default(DateTime), _storage.ReadValue<DateTime>("Security.Expiration"));
        }

        [Fact]
        public async Task OrderMoveDownloadsThePlanIntoTheMoveRepository()
        {
            // Empties the move repository, so the moves compared below are only those from this
            // download.
            _readMove.RemoveAllMoves();
            // The login stores the token that the moves client sends with the download.
            Assert.True((await Login(_driver.Password)).IsCorrect);

            var result = await _taskManager.ExecuteTaskAsync<BEResult>(new OrderMove
            {
                FormattedDate = "20260601 08:05:00",
                Timezone = "America/Chicago",
                Version = "1.0"
            });

            Assert.True(result.IsCorrect, result.ResultMessage);
            // Expected plan: this driver's seeded moves without the completed ones.
            var seeded = _server.Seed.Moves.Where(m => m.Driver == _driver.UserName && m.Detail.MoveStatus != BEMoveDetail.STATUS_COMPLETED).Select(m => m.Detail).ToList();
            var stored = _readMove.GetAllMoves().ToList();
            // Ids are sorted on both sides, so the order of the download does not matter; the
            // status counts below check that each status came through unchanged.
            Assert.Equal(seeded.Select(m => m.ExternalMoveId).OrderBy(id => id), stored.Select(m => m.ExternalMoveId).OrderBy(id => id));
            Assert.Equal(seeded.Count(m => m.MoveStatus == "A"), stored.Count(m => m.MoveStatus == "A"));
            Assert.Equal(seeded.Count(m => m.MoveStatus == "P"), _readMove.GetMoveListQuantity("P"));
        }
    }
}
