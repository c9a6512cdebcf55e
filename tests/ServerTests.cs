using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.PersistentStorage;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Security;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Security.Common;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Settings;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices.REST.Clients;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;
using TallaVio.Server;
using Xunit;

namespace TallaVio.Tests
{
    /// <summary>
    /// stubs/Server started in the test process on a free loopback port (port 0: the system
    /// picks one), with its own seed.json.
    /// </summary>
    public class ServerFixture : IAsyncLifetime
    {
        /// <summary>
        /// The port the first fixture got; later fixtures (tests run one at a time) listen on it
        /// again, since the app keeps the address its task manager was built with for the process.
        /// </summary>
        private static string _port = "0";

        public WebApplication App { get; private set; }

        public string Url { get; private set; }

        /// <summary>
        /// Read from the running server's Store on each access, so tests compare against the data
        /// the server actually serves.
        /// </summary>
        public Seed Seed => App.Services.GetRequiredService<Store>().Seed;

        public async Task InitializeAsync()
        {
            // The port goes in as the server's only argument: "0" the first time, then the port
            // the first fixture got.
            App = ServerApp.Build(new[] { _port });
            await App.StartAsync();
            // The first bound address becomes Url, and its port is kept for the next fixture.
            Url = App.Urls.First();
            _port = new Uri(Url).Port.ToString();
        }

        public async Task DisposeAsync()
        {
            await App.StopAsync();
            await App.DisposeAsync();
        }
    }

    public class ServerTests : IClassFixture<ServerFixture>
    {
        private readonly ServerFixture _server;
        private readonly PersistentStorageManager _storage = new PersistentStorageManager();

        public ServerTests(ServerFixture server)
        {
            _server = server;
            var config = $"<configuration><appSettings><add key=\"Service.Url\" value=\"{server.Url}\" />" +
                         "<add key=\"Service.TimeoutInMs\" value=\"30\" /></appSettings></configuration>";
            PCLAppConfig.ConfigurationManager.Initialise(new MemoryStream(Encoding.UTF8.GetBytes(config)));
            // Clears the session keys, CurrentDriverID among them, so every test starts with no
            // stored login.
            foreach (var key in new[] { "Security.Token", "Security.RefreshToken", "Security.Expiration", "CurrentDriverID" })
                _storage.RemoveValue(key);
        }

        /// <summary>
        /// A new service each time, always over the same _storage, so tokens written through one
        /// are seen by the next.
        /// </summary>
        private IdentitySecurityService Identity()
        {
            return new IdentitySecurityService(_server.Url, _server.Seed.ClientId, _server.Seed.ClientSecret, "tallavio.api offline_access", _storage);
        }

        /// <summary>
        /// Keeps the answer where LoginTaskRunner keeps it, for the clients to read.
        /// </summary>
        private void Persist(AuthenticationResponse response)
        {
            _storage.AddSensitiveValue("Security.Token", response.Token);
            _storage.AddSensitiveValue("Security.RefreshToken", response.RefreshToken);
            _storage.AddValue("Security.Expiration", response.Expiration);
        }

        [Fact]
        public async Task LoginWithTheRightPasswordGivesATokenTheServicesAccept()
        {
            var driver = _server.Seed.Drivers[0];

            var response = await Identity().Login(driver.UserName, driver.Password);

            Assert.True(response.Success, response.Message);
            Assert.False(string.IsNullOrEmpty(response.Token));
            Assert.False(string.IsNullOrEmpty(response.RefreshToken));
            Assert.True(response.Expiration > DateTime.UtcNow);

            // The token is persisted before MovesClient is built, because the client reads it from
            // storage; ViewRates must match the seeded driver.
            Persist(response);
            var verified = await new MovesClient(_storage, InstanceConfigurationManager.Current, Identity())
                .VerifyTheDriversAuthenticationAsync(new BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices.REST.VerifyDriverAuthenticationRequest { Imei = "test" });
            Assert.True(verified.IsCorrect);
            Assert.Equal(driver.ViewRates, verified.ViewRates);
        }

        [Fact]
        public async Task LoginWithAWrongPasswordFailsAndStoresNothing()
        {
            var driver = _server.Seed.Drivers[0];

            // Persist is never called here, so any token in storage after this call would have
            // come from Login itself.
            var response = await Identity().Login(driver.UserName, driver.Password + "-wrong");

            Assert.False(response.Success);
            Assert.False(string.IsNullOrEmpty(response.Message));
            Assert.Null(response.Token);
            Assert.Null(_storage.ReadSensitiveValue<string>("Security.Token"));
        }

        [Fact]
        public async Task RetrieveTheOrdersInformationReturnsOnlyTheDriversOwnOpenMoves()
        {
            var first = _server.Seed.Drivers[0];
            var second = _server.Seed.Drivers[1];
            // Open moves of the first driver and all moves of the second; the NotEmpty checks keep
            // the comparisons below from passing on empty lists.
            var firstMoves = _server.Seed.Moves.Where(m => m.Driver == first.UserName && m.Detail.MoveStatus != BEMoveDetail.STATUS_COMPLETED).Select(m => m.Detail.ExternalMoveId).ToList();
            var secondMoves = _server.Seed.Moves.Where(m => m.Driver == second.UserName).Select(m => m.Detail.ExternalMoveId).ToList();
            Assert.NotEmpty(firstMoves);
            Assert.NotEmpty(secondMoves);
            // Assumes this login succeeds and persists its tokens for the client.
            Persist(await Identity().Login(first.UserName, first.Password));

            var plan = await new MovesClient(_storage, InstanceConfigurationManager.Current, Identity())
                .RetrieveTheOrdersInformationAsync(33.75, -118.21, "20260615 08:00:00", "America/Los_Angeles", "10", "gps", "1.0");

            Assert.True(plan.IsCorrect);
            var received = plan.MoveList.Select(m => m.ExternalMoveId).ToList();
            Assert.Equal(firstMoves.OrderBy(id => id), received.OrderBy(id => id));
            // None of the second driver's moves may appear in the first driver's plan.
            Assert.Empty(received.Intersect(secondMoves));
            // At least one move must carry both destination coordinates.
            Assert.Contains(plan.MoveList, m => m.DestinationLatitude.HasValue && m.DestinationLongitude.HasValue);
        }
    }
}
