/*
 * Keeps one BEAdditionalInformation record per move under the name SendRailBilling, and lets
 * callers read or drop it by passing the BEMoveDetail itself.
 */
using System;
using TELDEVIA.Xamarin.Forms.Persistence.NoSQL.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Persistence.NoSQL.Abstract;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Persistence.NoSQL
{
    public class SendRailBillingRepository : Repository<BEAdditionalInformation, string>, ISendRailBillingRepository
    {
        public SendRailBillingRepository(IPlatformFactory platformFactory) : base(platformFactory)
        {
        }

        protected override Func<BEAdditionalInformation, string> KeyPredicate => m => m.ExternalMoveId;

        public override string Name => "SendRailBilling";

        public BEAdditionalInformation FetchRailBillingDetails(BEMoveDetail moveDetail)
        {
            // Uses the move's ExternalMoveId as the key; a null moveDetail throws
            // NullReferenceException.
            return FindByKey(moveDetail.ExternalMoveId);
        }

        public void RemoveRailBillInfo(BEMoveDetail moveDetail)
        {
            // Deletes by the same ExternalMoveId key that FetchRailBillingDetails reads.
            Delete(moveDetail.ExternalMoveId);
        }
    }
}
