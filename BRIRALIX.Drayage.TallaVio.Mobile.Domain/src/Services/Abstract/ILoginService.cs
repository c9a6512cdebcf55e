/*
 * Contract for login, taking credentials, IMEI, client time, time zone, position with accuracy and
 * provider, and version, and returning a BEResult.
 */
using System.Threading.Tasks;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Domain.Services.Abstract
{
    public interface ILoginService
    {
        Task<BEResult> Login(string username, string password, string IMEI, string dateTime, string timeZone, double latitude, double longitude, string version, string vAccuracy, string vProvider);
    }
}
