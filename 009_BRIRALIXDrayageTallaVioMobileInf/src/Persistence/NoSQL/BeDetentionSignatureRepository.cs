using System;
using System.Linq;
using TELDEVIA.Xamarin.Forms.Persistence.NoSQL.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Persistence.NoSQL.Abstract;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Persistence.NoSQL
{
    public class BeDetentionSignatureRepository : Repository<BEDetentionSignature, int>, IBeDetentionSignatureRepository
    {
        public BeDetentionSignatureRepository(IPlatformFactory platformFactory) : base(platformFactory)
        {
        }

        protected override Func<BEDetentionSignature, int> KeyPredicate => m => m.DetentionSignatureId;

        public override string Name => "DetentionSignature";

        /// <summary>
        /// The one stored record, created empty when there is none yet.
        /// </summary>
        public BEDetentionSignature GetDetentionSignatureObject()
        {
            var stored = GetAll().FirstOrDefault();
            if (stored != null)
            {
                return stored;
            }
            Add(new BEDetentionSignature(), true);
            return GetAll().First();
        }
    }
}
