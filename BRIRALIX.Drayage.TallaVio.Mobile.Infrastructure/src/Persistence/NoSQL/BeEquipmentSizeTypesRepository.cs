/*
 * Holds the one BEEquipmentSizeTypesList, as fetched by GetEquipmentSizeTypesAsync, under the name
 * EquipmentSizeTypes, keyed by EquipmentSizeTypesId.
 */
using System;
using System.Linq;
using TELDEVIA.Xamarin.Forms.Persistence.NoSQL.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Persistence.NoSQL.Abstract;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Persistence.NoSQL
{
    public class BeEquipmentSizeTypesRepository : SingleRecordRepository<BEEquipmentSizeTypesList, int>, IBeEquipmentSizeTypesRepository
    {
        public BeEquipmentSizeTypesRepository(IPlatformFactory platformFactory) : base(platformFactory)
        {
        }

        protected override Func<BEEquipmentSizeTypesList, int> KeyPredicate => m => m.EquipmentSizeTypesId;

        public override string Name => "EquipmentSizeTypes";

        /// <summary>
        /// FirstOrDefault gives null before any list has been saved, so callers must handle null.
        /// </summary>
        public BEEquipmentSizeTypesList GetEquipmentSizeTypesList() => GetAll().FirstOrDefault();
    }
}
