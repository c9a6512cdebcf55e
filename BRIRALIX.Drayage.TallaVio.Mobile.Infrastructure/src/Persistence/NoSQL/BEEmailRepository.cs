/*
 * Stores BeFacilityEmail records in the NoSQL store under the name FacilityEmail, finding each one
 * by its FacilityCode.
 */
using System;
using TELDEVIA.Xamarin.Forms.Persistence.NoSQL.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.SendDocument;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Persistence.NoSQL.Abstract;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Persistence.NoSQL
{
    public class BEEmailRepository : Repository<BeFacilityEmail, string>, IBeEmailRepository
    {
        public BEEmailRepository(IPlatformFactory platformFactory) : base(platformFactory)
        {
        }

        /// <summary>
        /// One facility code is one key, so lookups and deletes work per facility.
        /// </summary>
        protected override Func<BeFacilityEmail, string> KeyPredicate => m => m.FacilityCode;

        public override string Name => "FacilityEmail";
    }
}
