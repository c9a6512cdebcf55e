using System;
using System.Linq;
using TELDEVIA.Xamarin.Forms.Persistence.NoSQL.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Persistence.NoSQL.Abstract;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Persistence.NoSQL
{
    public class BeEquipmentSizeTypesRepository : Repository<BEEquipmentSizeTypesList, int>, IBeEquipmentSizeTypesRepository
    {
        public BeEquipmentSizeTypesRepository(IPlatformFactory platformFactory) : base(platformFactory)
        {
        }

        protected override Func<BEEquipmentSizeTypesList, int> KeyPredicate => m => m.EquipmentSizeTypesId;

        public override string Name => "EquipmentSizeTypes";

        /// <summary>
        /// The one stored record, created empty when there is none yet.
        /// </summary>
        public BEEquipmentSizeTypesList GetEquipmentSizeTypesList()
        {
            var stored = GetAll().FirstOrDefault();
            if (stored != null)
            {
                return stored;
            }
            Add(new BEEquipmentSizeTypesList(), true);
            return GetAll().First();
        }
    }
}
