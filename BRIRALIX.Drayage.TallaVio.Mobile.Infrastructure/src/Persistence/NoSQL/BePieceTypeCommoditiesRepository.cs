/*
 * Holds the one BEPieceTypeCommodities record, as returned by GetPieceTypeAndCommoditiesAsync,
 * under the name PieceTypeCommodities.
 */
using System;
using System.Linq;
using TELDEVIA.Xamarin.Forms.Persistence.NoSQL.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Persistence.NoSQL.Abstract;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Persistence.NoSQL
{
    public class BePieceTypeCommoditiesRepository : SingleRecordRepository<BEPieceTypeCommodities, int>, IBePieceTypeCommoditiesRepository
    {
        public BePieceTypeCommoditiesRepository(IPlatformFactory platformFactory) : base(platformFactory)
        {
        }

        protected override Func<BEPieceTypeCommodities, int> KeyPredicate => m => m.PieceTypeCommoditiesId;

        public override string Name => "PieceTypeCommodities";

        /// <summary>
        /// Returns null until a record has been stored, because it reads with FirstOrDefault rather
        /// than GetOrCreate.
        /// </summary>
        public BEPieceTypeCommodities GetPieceTypeCommoditiesObject() => GetAll().FirstOrDefault();
    }
}
