/*
 * Stores the driver's BEMoveDetail records under the name MoveDetail, keyed by the ExternalMoveId
 * each carries.
 */
using System;
using TELDEVIA.Xamarin.Forms.Persistence.NoSQL.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Persistence.NoSQL.Abstract;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Persistence.NoSQL
{
    public class MoveDetailRepository : Repository<BEMoveDetail, string>, IMoveDetailRepository
    {
        public MoveDetailRepository(IPlatformFactory platformFactory) : base(platformFactory)
        {
        }

        /// <summary>
        /// SendRailBillingRepository uses this same ExternalMoveId as its key, tying its records to
        /// a move.
        /// </summary>
        protected override Func<BEMoveDetail, string> KeyPredicate => m => m.ExternalMoveId;

        public override string Name => "MoveDetail";
    }
}
