/*
 * Marker repository type for BeFacilityEmail records, keyed by string, that callers inject.
 */
using TELDEVIA.Xamarin.Forms.Persistence.NoSQL.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.SendDocument;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Persistence.NoSQL.Abstract
{
    public interface IBeEmailRepository : IRepository<BeFacilityEmail, string>
    {
    }
}
