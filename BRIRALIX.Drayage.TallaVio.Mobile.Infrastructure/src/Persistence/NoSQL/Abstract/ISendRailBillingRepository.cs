/*
 * Repository of additional-information records keyed by string. Its two methods fetch and remove
 * rail billing data for a given move detail.
 */
using TELDEVIA.Xamarin.Forms.Persistence.NoSQL.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Persistence.NoSQL.Abstract
{
    public interface ISendRailBillingRepository : IRepository<BEAdditionalInformation, string>
    {
        BEAdditionalInformation FetchRailBillingDetails(BEMoveDetail moveDetail);
        void RemoveRailBillInfo(BEMoveDetail moveDetail);
    }
}
