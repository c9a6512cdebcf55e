/*
 * Repository of equipment size-type lists keyed by int, with one extra accessor that returns a
 * single list instance.
 */
using TELDEVIA.Xamarin.Forms.Persistence.NoSQL.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Persistence.NoSQL.Abstract
{
    public interface IBeEquipmentSizeTypesRepository : IRepository<BEEquipmentSizeTypesList, int>
    {
        BEEquipmentSizeTypesList GetEquipmentSizeTypesList();
    }
}
