/*
 * Keeps the single BERetailESignature record under the name RetailESignature, keyed by
 * RetailESignatureId.
 */
using System;
using TELDEVIA.Xamarin.Forms.Persistence.NoSQL.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Persistence.NoSQL.Abstract;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Persistence.NoSQL
{
    public class BeRetailESignatureRepository : SingleRecordRepository<BERetailESignature, int>, IBeRetailESignatureRepository
    {
        public BeRetailESignatureRepository(IPlatformFactory platformFactory) : base(platformFactory)
        {
        }

        protected override Func<BERetailESignature, int> KeyPredicate => m => m.RetailESignatureId;

        public override string Name => "RetailESignature";

        /// <summary>
        /// Returns the stored BERetailESignature through the base GetOrCreate.
        /// </summary>
        public BERetailESignature GetDetentionSignatureObject() => GetOrCreate();
    }
}
