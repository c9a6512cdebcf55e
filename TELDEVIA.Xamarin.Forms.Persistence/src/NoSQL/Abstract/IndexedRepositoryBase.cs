/*
 * Base for repositories whose collection also carries an index definition type. Each public call
 * takes the process-wide session lock, gets the session from the platform factory, opens the file
 * named after Name and the collection inside it, then queries or persists. Reads copy their
 * results into a list before the lock is released. Writes flush unless autoflush is false, so a
 * batch can pass false and call Flush once at the end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MarcelloDB;
using MarcelloDB.Collections;
using MarcelloDB.Index;

namespace TELDEVIA.Xamarin.Forms.Persistence.NoSQL.Abstract
{
    /// <summary>
    /// TIndex must be an index definition for T with a parameterless constructor, and it is passed
    /// to the collection as its index type. The class has the same public members as IRepository
    /// but does not declare that interface.
    /// </summary>
    public abstract class IndexedRepositoryBase<T,TKey,TIndex> where TIndex : IndexDefinition<T>, new()
    {

        public abstract string Name { get; }
        protected abstract Func<T, TKey> KeyPredicate { get; }

        protected Collection<T, TKey, TIndex> GetCollection()
        {
            return GetFileCollection().Collection<T, TKey, TIndex>(Name, KeyPredicate);
        }

        private readonly IPlatformFactory _platformFactory;
        protected IndexedRepositoryBase(IPlatformFactory platformFactory)
        {
            _platformFactory = platformFactory;
        }

        protected virtual CollectionFile GetFileCollection()
        {
            // For Name "Orders", this opens file "Orders.dat", and GetCollection then opens a
            // collection also named "Orders" within it.
            return GetSession()[$"{Name}.dat"];
        }
        protected virtual Session GetSession()
        {
            return _platformFactory.GetSession();
        }
        /// <summary>
        /// Initialized from SessionLock, so every repository locks on one shared object, whichever
        /// base class it uses and however it is generically instantiated.
        /// </summary>
        public static volatile object _lockSessionAccess = SessionLock.lockSessionAccess;
        public IEnumerable<T> GetAll()
        {
            lock (_lockSessionAccess)
            {
                return GetCollection().All.ToList();
            }
        }
        public IEnumerable<T> FindAll(Func<T, bool> predicate)
        {
            lock (_lockSessionAccess)
            {
                return GetCollection().All.Where(predicate).ToList();
            }
        }
        public IEnumerable<T> FindAll(Func<T, bool> predicate, int limit)
        {
            lock (_lockSessionAccess)
            {
                return GetCollection().All.Where(predicate).Take(limit).ToList();
            }
        }
        public T FindByKey(object key)
        {
            // This is an unboxing cast, so a boxed int passed where TKey is long throws
            // InvalidCastException.
            return FindByKey((TKey)key);
        }
        public T FindByKey(TKey key)
        {
            lock (_lockSessionAccess)
            {
                return GetCollection().Find(key);
            }
        }
        public virtual void Add(T entity, bool autoflush = true)
        {
            lock (_lockSessionAccess)
            {
                GetCollection().Persist(entity);
                if (autoflush)
                {
                    Flush();
                }
            }
        }
        public virtual void Update(T entity, bool autoflush = true)
        {

            lock (_lockSessionAccess)
            {
                // Same steps as Add, because Persist stores the entity under whatever key
                // KeyPredicate yields.
                GetCollection().Persist(entity);
                if (autoflush)
                {
                    Flush();
                }
            }
        }
        public virtual void Delete(TKey key, bool autoflush = true)
        {

            lock (_lockSessionAccess)
            {
                GetCollection().Destroy(key);
                if (autoflush)
                {
                    Flush();
                }
            }
        }
        /// <summary>
        /// Takes no lock itself; Add, Update and Delete call it while they already hold the session
        /// lock.
        /// </summary>
        public virtual void Flush()
        {
            GetSession().Transaction(() => { });
        }
    }
}
