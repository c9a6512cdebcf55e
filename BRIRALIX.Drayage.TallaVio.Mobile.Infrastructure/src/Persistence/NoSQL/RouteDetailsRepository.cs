/*
 * Stores BERouteObsalia route records under the name RouteDetails, looked up by their lowercase id
 * property.
 */
using System;
using TELDEVIA.Xamarin.Forms.Persistence.NoSQL.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Persistence.NoSQL.Abstract;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Persistence.NoSQL
{
    public class RouteDetailsRepository : Repository<BERouteObsalia, string>, IRouteDetailsRepository
    {
        public RouteDetailsRepository(IPlatformFactory platformFactory) : base(platformFactory)
        {
        }

        /// <summary>
        /// The key is the id property as written, in lower case.
        /// </summary>
        protected override Func<BERouteObsalia, string> KeyPredicate => m => m.id;

        public override string Name => "RouteDetails";
    }
}
