/*
 * Logs a driver in with two steps: it first authenticates the user and password through the
 * security service, then verifies the driver with the moves service. It stores the tokens only
 * after authentication succeeds, and only then does it build the verification request from the
 * device, time and location fields. If authentication fails, no tokens are stored and no
 * verification call is made.
 */
using System.Threading.Tasks;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.Tasks.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Security.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.BackgroundTasks;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices.REST;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices.REST.Clients.Abstract;
using TELDEVIA.Xamarin.Forms.Persistence.Storage;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Domain.Tasks.Login
{
    public class LoginTaskRunner : BackgroundTask<LoginTask, BEResult>
    {
        private readonly IMovesClient _movesClient;
        private readonly ISecurityService _securityService;
        private readonly IPersistentStorageManager _storageManager;
        public LoginTaskRunner(ISecurityService securityService, IPersistentStorageManager storageManager,  IMovesClient movesClient)
        {
            _securityService = securityService;
            _storageManager = storageManager;
            _movesClient = movesClient;
        }

        /// <summary>
        /// Type has a protected setter and no fixed value in this class, which matches LoginTask's
        /// settable TaskType.
        /// </summary>
        public override TaskType Type { get; protected set; }
        public async override Task<BEResult> Execute(LoginTask data)
        { 
            // User and Password come from the base TaskDefinition; the runner checks neither of
            // them before the call.
            var authenticationResponse =  await _securityService.Login(data.User, data.Password);
            if (authenticationResponse.Success)
            {
                // Both tokens go in through AddSensitiveValue under fixed string keys, so any code
                // that reads them must use the same keys.
                _storageManager.AddSensitiveValue("Security.Token", authenticationResponse.Token);
                _storageManager.AddSensitiveValue("Security.RefreshToken", authenticationResponse.RefreshToken);
                // The expiration is stored with AddValue, not as a sensitive value.
                _storageManager.AddValue("Security.Expiration", authenticationResponse.Expiration);
                // The storage writes above happen before this request is sent, so the tokens stay
                // stored even if driver verification later fails or throws.
                var request = new VerifyDriverAuthenticationRequest
                {
                    Imei = data.Imei,
                    DateTime = data.FormattedDate,
                    TimeZone = data.Timezone,
                    Latitude = (double) data.Latitude,
                    Longitude = (double) data.Longitude,
                    VAccuracy = data.Accuracy,
                    VProvider = data.LocationProvider,
                    Version = data.Version,
                    DeviceOs = data.DeviceOs
                };
                // On success, the result of the whole login is the moves service's verification
                // result, not the authentication response.
                return  await _movesClient.VerifyTheDriversAuthenticationAsync(request);
            }

            // Authentication failure returns a BEResult with Result set to 1 and the security
            // service's message, without touching storage.
            return new BEResult {Result = 1, ResultMessage = authenticationResponse.Message};
           
        }
        
    }

}
