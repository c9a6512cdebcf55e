/*
 * Repository named "PeelPile" that stores BEPeelPileList items keyed by VesselDetailsId. It hands
 * out a single list and creates and stores an empty one on first request.
 */
using System;
using System.Linq;
using TELDEVIA.Xamarin.Forms.Persistence.NoSQL.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Persistence.NoSQL.Abstract;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Persistence.NoSQL
{
    public class PeelPileRepository : Repository<BEPeelPileList, int>, IPeelPileRepository
    {
        public PeelPileRepository(IPlatformFactory platformFactory) : base(platformFactory)
        {
        }

        protected override Func<BEPeelPileList, int> KeyPredicate => m => m.VesselDetailsId;

        public override string Name => "PeelPile";

        /// <summary>
        /// Returns the first stored list. When none exists, it adds a new empty one and calls
        /// itself again, so the result is always read back from GetAll rather than being the new
        /// instance directly.
        /// </summary>
        public BEPeelPileList GetPeelPileVesselDetails()
        {
            var peelPile = GetAll().FirstOrDefault();
            if (peelPile != null)
            {
                return peelPile;
            }
            peelPile = new BEPeelPileList();
            Add(peelPile, true);
            return GetPeelPileVesselDetails();
        }
    }
}
