/*
 * Common read, write and flush contract for a keyed store, where writes flush by default unless
 * autoflush is false.
 */
using System;
using System.Collections.Generic;

namespace TELDEVIA.Xamarin.Forms.Persistence.NoSQL.Abstract
{
    public interface IRepository<T, in TKey>
    {
        string Name { get; }

        IEnumerable<T> GetAll();
        IEnumerable<T> FindAll(Func<T, bool> predicate);
        IEnumerable<T> FindAll(Func<T, bool> predicate, int limit);
        /// <summary>
        /// Takes an untyped key, which implementations cast to the key type.
        /// </summary>
        T FindByKey(object key);
        void Add(T entity, bool autoflush = true);
        void Update(T entity, bool autoflush = true);
        void Delete(TKey entity, bool autoflush = true);
        void Flush();
    }
}
