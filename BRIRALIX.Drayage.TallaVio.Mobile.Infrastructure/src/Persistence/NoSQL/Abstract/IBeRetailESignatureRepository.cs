/*
 * Repository of retail e-signature records keyed by int. Its accessor, named for detention
 * signatures, returns a retail e-signature record.
 */
using TELDEVIA.Xamarin.Forms.Persistence.NoSQL.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Persistence.NoSQL.Abstract
{
    public interface IBeRetailESignatureRepository : IRepository<BERetailESignature, int>
    {
        BERetailESignature GetDetentionSignatureObject();
    }
}
