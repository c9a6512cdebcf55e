/*
 * Fetches payout rates for a move from the mobile web service client and looks up the current
 * move. Both methods run through the base class's ExecuteServiceOperation.
 */
using System.Threading.Tasks;
using BRIRALIX.Drayage.TallaVio.Mobile.Domain.Services.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Domain.Services
{
    public class PayoutRatesService : DomainServiceBase, IPayoutRatesService
    {
        private readonly IWSMobileServiceClient _client;

        public PayoutRatesService(IWSMobileServiceClient client)
        {
            _client = client;
        }
        public async Task<BEPayoutResult> getPayouts(string payoutUsername, string payoutPassword, string payoutExternal, double payoutLat, double payoutLon, string payoutDateMove, string payoutTimeZone, string payoutAcc, string payoutProv)
        {
            return await ExecuteServiceOperation(async () =>
            {

                // The nine payout arguments reach GetPayoutAsync in the same order, with the move
                // date and time zone as strings.
                return await _client.GetPayoutAsync(payoutUsername, payoutPassword, payoutExternal, payoutLat, payoutLon, payoutDateMove, payoutTimeZone, payoutAcc, payoutProv);

            });
        }
        public async Task<BEMoveDetail> GetCurrentMove()
        {
            return await ExecuteServiceOperation(async () =>
            {

                // Reads the in-memory MockSqlQueries list, not the client. It returns the first
                // move flagged CurrentMove, or null when none is.
                return await Task.FromResult(MockSqlQueries.LstBeMoveDetail.Find(x => x.CurrentMove == true));

            });
        }
    }
}
