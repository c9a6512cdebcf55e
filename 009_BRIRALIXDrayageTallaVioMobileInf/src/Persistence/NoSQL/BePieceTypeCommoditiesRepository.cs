using System;
using System.Linq;
using TELDEVIA.Xamarin.Forms.Persistence.NoSQL.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Persistence.NoSQL.Abstract;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Persistence.NoSQL
{
    public class BePieceTypeCommoditiesRepository : Repository<BEPieceTypeCommodities, int>, IBePieceTypeCommoditiesRepository
    {
        public BePieceTypeCommoditiesRepository(IPlatformFactory platformFactory) : base(platformFactory)
        {
        }

        protected override Func<BEPieceTypeCommodities, int> KeyPredicate => m => m.PieceTypeCommoditiesId;

        public override string Name => "PieceTypeCommodities";

        /// <summary>
        /// The one stored record, created empty when there is none yet.
        /// </summary>
        public BEPieceTypeCommodities GetPieceTypeCommoditiesObject()
        {
            var stored = GetAll().FirstOrDefault();
            if (stored != null)
            {
                return stored;
            }
            Add(new BEPieceTypeCommodities(), true);
            return GetAll().First();
        }
    }
}
