/*
 * Authentication contract. One call logs in with user and password, the other exchanges a refresh
 * token, and both yield an AuthenticationResponse asynchronously.
 */
using System.Threading.Tasks;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Security.Common;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Security.Abstract
{
    public interface ISecurityService
    {
        Task<AuthenticationResponse> Login(string user, string password);
        Task<AuthenticationResponse> RefreshToken(string refreshToken);
    }
}
