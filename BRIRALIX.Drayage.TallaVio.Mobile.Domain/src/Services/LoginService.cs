/*
 * Authenticates a driver by passing every login argument straight to the web service client's
 * VerifyTheDriversAuthenticationAsync. These are the credentials, device identifier, client time,
 * time zone, position, app version, and location accuracy and provider. The date and time zone
 * stay strings and are not parsed here. The call runs through the base class's
 * ExecuteServiceOperation, and Login returns that wrapper's result.
 */
using System.Threading.Tasks;
using BRIRALIX.Drayage.TallaVio.Mobile.Domain.Services.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Domain.Services
{
    public class LoginService : DomainServiceBase, ILoginService
    {
        private readonly IWSMobileServiceClient _client;

        public LoginService(IWSMobileServiceClient client)
        {
            _client = client;
        }

        public async Task<BEResult> Login(string username, string password, string IMEI, string dateTime, string timeZone, double latitude, double longitude, string version, string vAccuracy, string vProvider)
        {

            return await ExecuteServiceOperation(async () =>
            {

                return await _client.VerifyTheDriversAuthenticationAsync(username, password, IMEI, dateTime, timeZone, latitude, longitude, version, vAccuracy, vProvider);

            });
        }
    }
}
