/*
 * Answers every password change with a new BEResult whose Result is 0, without looking at the
 * username or either password.
 */
using System.Threading.Tasks;
using BRIRALIX.Drayage.TallaVio.Mobile.Domain.Services.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Domain.Services.Mocks
{
    public class MockChangePasswordService : IChangePasswordService
    {
        private readonly IWSMobileServiceClient _client;

        public MockChangePasswordService(IWSMobileServiceClient client)
        {
            _client = client;
        }

        public Task<BEResult> ChangePassword(string username, string password, string newPassword)
        {
            return Task.FromResult(new BEResult { Result = 0 });

        }
    }
}
