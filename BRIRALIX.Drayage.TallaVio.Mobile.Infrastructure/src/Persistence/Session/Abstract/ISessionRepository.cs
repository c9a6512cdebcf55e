/*
 * Keyed store contract: add or replace by key, remove by key and entity, and two lookups by key.
 */
namespace BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Persistence.Session.Abstract
{
    public interface ISessionRepository<T>
    {
        void AddOrUpdate(string key, T entity);

        bool Remove(string key, T entity);

        T GetByKey(string key);

        T TryGetByKey(string key);
    }
}
