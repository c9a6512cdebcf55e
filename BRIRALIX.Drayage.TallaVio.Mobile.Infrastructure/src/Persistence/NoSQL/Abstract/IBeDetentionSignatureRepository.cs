/*
 * Repository of detention signature records keyed by int, with one accessor that returns a single
 * signature object.
 */
using TELDEVIA.Xamarin.Forms.Persistence.NoSQL.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Persistence.NoSQL.Abstract
{
    public interface IBeDetentionSignatureRepository : IRepository<BEDetentionSignature, int>
    {
        BEDetentionSignature GetDetentionSignatureObject();
    }
}
