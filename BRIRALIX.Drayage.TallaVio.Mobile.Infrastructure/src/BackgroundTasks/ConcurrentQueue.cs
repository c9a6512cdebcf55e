/*
 * Wraps a Queue<T> so that enqueue, dequeue, peek, copying and obtaining an enumerator each happen
 * while holding one private lock object. SyncRoot exposes that lock, so callers can lock on it to
 * group several calls into one step.
 */
using System;
using System.Collections.Concurrent;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure;
using System.Collections.Generic;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.Tasks.Abstract;
using System.Collections;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.BackgroundTasks
{
    public class ConcurrentQueue<T> : IEnumerable<T>, ICollection
    {
        private readonly Queue<T> _internalQueue;
        private readonly object _syncRoot = new object();

        public ConcurrentQueue()
        {
            _internalQueue = new Queue<T>();
        }

        public ConcurrentQueue(IEnumerable<T> queueItems)
        {
            lock (SyncRoot)
                _internalQueue = new Queue<T>(queueItems);
        }

        /// <summary>
        /// Copies only into a T[]. Any other Array, including null, makes the call return without
        /// copying and without throwing.
        /// </summary>
        public void CopyTo(Array array, int index)
        {
            var queueArray = array as T[];
            if (queueArray == null)
                return;

            lock (SyncRoot)
                _internalQueue.CopyTo(queueArray, index);
        }

        public int Count => _internalQueue.Count;

        public bool IsSynchronized => true;

        public object SyncRoot => _syncRoot;

        public IEnumerator<T> GetEnumerator()
        {
            lock (SyncRoot)
                return _internalQueue.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            lock (SyncRoot)
                return _internalQueue.GetEnumerator();
        }

        /// <summary>
        /// Throws InvalidOperationException from Queue&lt;T&gt; when the queue is empty, so check
        /// Count first or catch.
        /// </summary>
        public T Dequeue()
        {
            lock (SyncRoot)
                return _internalQueue.Dequeue();
        }

        public void Enqueue(T item)
        {
            lock (SyncRoot)
                _internalQueue.Enqueue(item);
        }

        /// <summary>
        /// Returns the head without removing it, and throws like Dequeue on an empty queue.
        /// </summary>
        public T Peek()
        {
            lock (SyncRoot)
                return _internalQueue.Peek();
        }
    }
}
