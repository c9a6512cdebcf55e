/*
 * Tests the task queue, the REST client and the request JSON against real local pieces: a file at
 * DeviceSettingsService.OfflineSwitchPath, an HttpListener on a free loopback port, and Newtonsoft
 * round trips. The first test uses three private helpers: a task type, a runner that counts its
 * executions, and a logger that discards everything. FreePort supplies the port that the client
 * test writes into an in-memory configuration and then binds its listener to. Outside the test
 * objects, the state touched is the switch file, which the queue test creates and deletes in a
 * finally block, and the global configuration, which the client test initialises.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using BRIRALIX.Drayage.TallaVio.Mobile.Droid;
using BRIRALIX.Drayage.TallaVio.Mobile.Droid.Helpers;
using BRIRALIX.Drayage.TallaVio.Mobile.Droid.Infrastructure;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.Tasks.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.BackgroundTasks;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Infrastructure;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Persistence.NoSQL;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.PersistentStorage;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Settings;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices.REST;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices.REST.Clients;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices.REST.Requests;
using Newtonsoft.Json;
using TELDEVIA.Xamarin.Forms.Logging.Abstract;
using Xunit;

namespace TallaVio.Tests
{
    public class InfrastructureTests
    {
        private class KeyStoneTask : TaskDefinition
        {
            public override TaskType TaskType => TaskType.KeyStone;
        }

        private class KeyStoneRunner : BackgroundTask<KeyStoneTask, BEResult>
        {
            /// <summary>
            /// Counts Execute calls, so the queue test can tell whether a stored task actually
            /// reached the runner.
            /// </summary>
            public int Runs;

            public KeyStoneRunner()
            {
                // Uses the same TaskType that KeyStoneTask reports, pairing this runner with that
                // task inside TaskRunnerFactory.
                Type = TaskType.KeyStone;
            }

            public override Task<BEResult> Execute(KeyStoneTask data)
            {
                Runs++;
                return Task.FromResult(new BEResult());
            }
        }

        /// <summary>
        /// Every member is empty, so TaskManager can log without any output.
        /// </summary>
        private class NoLogger : ILogger
        {
            public void Log(string category, string message) { }
            public void LogError(string message) { }
            public void LogWarning(string message) { }
            public void LogInfo(string message) { }
            public void LogEvent(string eventName, System.Collections.Generic.IDictionary<string, string> details = null) { }
        }

        public InfrastructureTests()
        {
            // xUnit builds a new instance for each test, so this runs before every test.
            FormsPlatform.Init();
        }

        [Fact]
        public async Task TaskManagerSendsOnlineAndKeepsTasksWhileOffline()
        {
            var runner = new KeyStoneRunner();
            var tasks = new TasksRepository(new AndroidPlatformFactory());
            var taskManager = new TaskManager(new PersistentStorageManager(), tasks, new TaskRunnerFactory(new OperationTask[] { runner }), new NoLogger(), null);
            // A queue of this test's own, whatever the app runs before it left
            foreach (var left in tasks.GetAll().ToList())
            {
                tasks.Delete(left.TaskId);
            }
            taskManager.InitTaskQueue();

            // With no switch file present, the runner executes once and nothing stays in the
            // repository.
            var online = await taskManager.ExecuteStoreTaskAsync<BEResult>(new KeyStoneTask());
            Assert.True(online.IsCorrect);
            Assert.Equal(1, runner.Runs);
            Assert.Empty(tasks.GetAll());

            // The file's existence alone is the switch, and its content is empty. From here the
            // test expects the task to be stored rather than run.
            File.WriteAllText(DeviceSettingsService.OfflineSwitchPath, "");
            try
            {
                var offline = await taskManager.ExecuteStoreTaskAsync<BEResult>(new KeyStoneTask());
                // Runs is still 1, so the result of 99 came without executing the task, and the
                // single stored entry is the new KeyStoneTask.
                Assert.Equal(99, offline.Result);
                Assert.Equal(1, runner.Runs);
                Assert.IsType<KeyStoneTask>(tasks.GetAll().Single());
            }
            finally
            {
                // Deleted even when an assertion fails, so later runs do not start in the offline
                // state.
                File.Delete(DeviceSettingsService.OfflineSwitchPath);
            }

            // Draining the queue with the switch gone runs the stored task, so Runs goes from 1 to
            // 2 and the repository ends empty.
            await taskManager.ExecuteTasks(CancellationToken.None);
            Assert.Equal(2, runner.Runs);
            Assert.Empty(tasks.GetAll());
        }

        [Fact]
        public async Task ClientCallsTheConfiguredServiceWithTheStoredToken()
        {
            var port = FreePort();
            var config = $"<configuration><appSettings><add key=\"Service.Url\" value=\"http://127.0.0.1:{port}\" />" +
                         "<add key=\"Service.TimeoutInMs\" value=\"30\" /></appSettings></configuration>";
            // Replaces the app configuration with this XML. The client below reads its service URL
            // from here, so its calls go to the local listener.
            PCLAppConfig.ConfigurationManager.Initialise(new MemoryStream(Encoding.UTF8.GetBytes(config)));
            Assert.Equal(30, InstanceConfigurationManager.Current.GetInt("Service.TimeoutInMs"));

            var storage = new PersistentStorageManager();
            storage.AddSensitiveValue("Security.Token", "token-of-driver-1");
            storage.AddValue("Security.Expiration", DateTime.UtcNow.AddHours(1));

            using (var listener = new HttpListener())
            {
                listener.Prefixes.Add($"http://127.0.0.1:{port}/");
                listener.Start();
                // The call starts before GetContextAsync, so the request is already on its way
                // when the listener waits for it. The task is awaited only after the response is
                // written.
                var call = new ShipmentTrackingClient(storage, InstanceConfigurationManager.Current, null)
                    .SaveTheCurrentLatitudeLongitudeAsync(new SavePositionRequest());

                var context = await listener.GetContextAsync();
                Assert.Equal("/api/ShipmentTracking/SaveTheCurrentLatitudeLongitude", context.Request.Url.AbsolutePath);
                // The expected header is the lowercase word bearer, a space, and the token stored
                // as a sensitive value above.
                Assert.Equal("bearer token-of-driver-1", context.Request.Headers["Authorization"]);
                // The body {"Result":0} is the reply the test expects the client to treat as
                // correct.
                var answer = Encoding.UTF8.GetBytes("{\"Result\":0}");
                context.Response.OutputStream.Write(answer, 0, answer.Length);
                context.Response.Close();

                Assert.True((await call).IsCorrect);
            }
        }

        /// <summary>
        /// Each request read back from its own JSON is that request again, with all its fields.
        /// </summary>
        [Fact]
        public void RequestsReadBackFromTheirJsonAreTheSameRequests()
        {
            foreach (var (request, fromJson) in new (object, Func<string, object>)[]
            {
                (new AcceptRejectRequest { BEAcceptReject = new List<BEAcceptReject> { new BEAcceptReject { MoveId = 70001, Index = 1, UnitNumber = "T-1" } }, Operation = 1 }, AcceptRejectRequest.FromJson),
                (new BEAcceptReject { MoveId = 70001, Index = 1, UnitNumber = "T-1" }, BEAcceptReject.FromJson),
                (new CustomerDetentionESignatureRequest { ExternalMoveId = "WO-700001", ChassisNo = "BRXZ100234", ArriveTime = "06/15/2026 12:00:00" }, CustomerDetentionESignatureRequest.FromJson),
                (new EmptyContainerRequest { MoveId = 70001, EmptyContainerPrefix = "CSQU", EmptyContainerNumber = "305438" }, EmptyContainerRequest.FromJson),
                (new RetailBOLESignatureRequest { ExternalMoveId = "WO-700001", ChassisNo = "BRXZ100234", SigneeFullName = "Ana Reyes" }, RetailBOLESignatureRequest.FromJson),
                (new SendToKeyStonePeelPileRequest { TerminalId = 12, UnitNo = "TGHU482193", WorkOrderNo = "WO-700001" }, SendToKeyStonePeelPileRequest.FromJson),
            })
            {
                var json = JsonConvert.SerializeObject(request);
                var readBack = fromJson(json);
                Assert.IsType(request.GetType(), readBack);
                // Comparing the two serialized strings means any field that FromJson drops or
                // changes appears as a difference.
                Assert.Equal(json, JsonConvert.SerializeObject(readBack));
            }
        }

        internal static int FreePort()
        {
            // Port 0 lets the operating system choose an unused loopback port.
            var socket = new TcpListener(IPAddress.Loopback, 0);
            socket.Start();
            var port = ((IPEndPoint)socket.LocalEndpoint).Port;
            // Stops the listener so the port is released before HttpListener binds it.
            socket.Stop();
            return port;
        }
    }
}
