/*
 * Marker repository type for BEGps records keyed by string, for injection.
 */
using TELDEVIA.Xamarin.Forms.Persistence.NoSQL.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Persistence.NoSQL.Abstract
{
    public interface IGpsRepository : IRepository<BEGps, string>
    {
    }
}
