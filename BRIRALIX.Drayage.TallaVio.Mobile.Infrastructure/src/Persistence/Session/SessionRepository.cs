/*
 * Keeps values of one type by string key in a ConcurrentDictionary, so calls may come from several
 * threads at once.
 */
using System.Collections.Concurrent;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Persistence.Session.Abstract;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Persistence.Session
{
    /// <summary>
    /// Values kept in memory for the life of the app.
    /// </summary>
    public class SessionRepository<T> : ISessionRepository<T>
    {
        private readonly ConcurrentDictionary<string, T> _values = new ConcurrentDictionary<string, T>();

        public void AddOrUpdate(string key, T entity)
        {
            // The indexer adds a new key or overwrites an existing one.
            _values[key] = entity;
        }

        public bool Remove(string key, T entity)
        {
            // Returns false when the key was not present.
            return _values.TryRemove(key, out _);
        }

        public T GetByKey(string key)
        {
            // Throws KeyNotFoundException when the key is absent; use TryGetByKey when absence is
            // expected.
            return _values[key];
        }

        public T TryGetByKey(string key)
        {
            // When the key is absent, value stays default(T), which is null for reference types,
            // and that is returned.
            _values.TryGetValue(key, out var value);
            return value;
        }
    }
}
