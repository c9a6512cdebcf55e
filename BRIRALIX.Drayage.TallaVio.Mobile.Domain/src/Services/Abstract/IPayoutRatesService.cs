/*
 * Contract to fetch payouts for an external move id, given credentials, position, move date and
 * time zone, and to read the current move.
 */
using System.Threading.Tasks;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Domain.Services.Abstract
{
    public interface IPayoutRatesService
    {
        Task<BEPayoutResult> getPayouts(string payoutUsername, string payoutPassword, string payoutExternal,
            double payoutLat, double payoutLon, string payoutDateMove, string payoutTimeZone, string payoutAcc, string payoutProv);
        Task<BEMoveDetail> GetCurrentMove();
    }
}
