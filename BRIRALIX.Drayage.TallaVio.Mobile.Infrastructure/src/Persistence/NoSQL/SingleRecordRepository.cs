using System.Linq;
using TELDEVIA.Xamarin.Forms.Persistence.NoSQL.Abstract;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Persistence.NoSQL
{
    /// <summary>
    /// A repository that holds one record.
    /// </summary>
    public abstract class SingleRecordRepository<T, TKey> : Repository<T, TKey> where T : new()
    {
        protected SingleRecordRepository(IPlatformFactory platformFactory) : base(platformFactory)
        {
        }

        /// <summary>
        /// The one stored record, created empty when there is none yet.
        /// </summary>
        protected T GetOrCreate()
        {
            var stored = GetAll().FirstOrDefault();
            if (stored != null)
            {
                return stored;
            }
            Add(new T(), true);
            return GetAll().First();
        }
    }
}
