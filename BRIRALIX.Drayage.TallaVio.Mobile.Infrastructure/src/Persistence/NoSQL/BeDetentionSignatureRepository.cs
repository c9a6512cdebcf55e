/*
 * Keeps the single BEDetentionSignature record under the name DetentionSignature, keyed by its
 * integer DetentionSignatureId.
 */
using System;
using TELDEVIA.Xamarin.Forms.Persistence.NoSQL.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Persistence.NoSQL.Abstract;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Persistence.NoSQL
{
    public class BeDetentionSignatureRepository : SingleRecordRepository<BEDetentionSignature, int>, IBeDetentionSignatureRepository
    {
        public BeDetentionSignatureRepository(IPlatformFactory platformFactory) : base(platformFactory)
        {
        }

        protected override Func<BEDetentionSignature, int> KeyPredicate => m => m.DetentionSignatureId;

        public override string Name => "DetentionSignature";

        /// <summary>
        /// Goes through the base GetOrCreate, unlike the equipment and piece-type repositories,
        /// whose getters return null when nothing is stored.
        /// </summary>
        public BEDetentionSignature GetDetentionSignatureObject() => GetOrCreate();
    }
}
