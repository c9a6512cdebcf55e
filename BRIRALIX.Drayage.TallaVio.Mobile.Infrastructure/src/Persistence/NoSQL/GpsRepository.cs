/*
 * Stores BEGps readings under the name Gps, each found by its NameGps string.
 */
using System;
using TELDEVIA.Xamarin.Forms.Persistence.NoSQL.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Persistence.NoSQL.Abstract;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Persistence.NoSQL
{
    public class GpsRepository : Repository<BEGps, string>, IGpsRepository
    {
        public GpsRepository(IPlatformFactory platformFactory) : base(platformFactory)
        {
        }

        /// <summary>
        /// Records sharing a NameGps share one key.
        /// </summary>
        protected override Func<BEGps, string> KeyPredicate => m => m.NameGps;

        public override string Name => "Gps";
    }
}
