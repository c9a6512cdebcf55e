using System;
using System.Linq;
using TELDEVIA.Xamarin.Forms.Persistence.NoSQL.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Persistence.NoSQL.Abstract;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Persistence.NoSQL
{
    public class BeRetailESignatureRepository : Repository<BERetailESignature, int>, IBeRetailESignatureRepository
    {
        public BeRetailESignatureRepository(IPlatformFactory platformFactory) : base(platformFactory)
        {
        }

        protected override Func<BERetailESignature, int> KeyPredicate => m => m.RetailESignatureId;

        public override string Name => "RetailESignature";

        /// <summary>
        /// The one stored record, created empty when there is none yet.
        /// </summary>
        public BERetailESignature GetDetentionSignatureObject()
        {
            var stored = GetAll().FirstOrDefault();
            if (stored != null)
            {
                return stored;
            }
            Add(new BERetailESignature(), true);
            return GetAll().First();
        }
    }
}
