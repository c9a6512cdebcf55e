/*
 * An ObservableCollection that adds, removes or replaces many items while raising one change
 * notification instead of one per item. Each range method writes to the underlying Items list
 * directly, which raises no events, and then raises Count, Item[] and a single CollectionChanged
 * itself. ReplaceRange clears the list silently and reuses the Reset path of AddRange.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Common.Util
{
    public class ObservableRangeCollection<T> : ObservableCollection<T>
    {
        public ObservableRangeCollection() : base() { }

        public ObservableRangeCollection(IEnumerable<T> collection) : base(collection) { }

        public void AddRange(IEnumerable<T> collection,
            NotifyCollectionChangedAction notificationMode = NotifyCollectionChangedAction.Add)
        {
            if (notificationMode != NotifyCollectionChangedAction.Add && notificationMode != NotifyCollectionChangedAction.Reset)
                throw new ArgumentException("Mode must be either Add or Reset for AddRange.", "notificationMode");

            if (collection == null)
                throw new ArgumentNullException("collection");

            // As in the base class, this throws InvalidOperationException when called from inside
            // a CollectionChanged handler while more than one handler is attached.
            CheckReentrancy();

            int startIndex;
            List<T> itemsAdded;

            if (notificationMode == NotifyCollectionChangedAction.Reset)
            {
                foreach (var i in collection)
                    Items.Add(i);

                // Count and Item[] are the property names that bindings watch; the Reset that
                // follows tells listeners to reread the whole list, even when nothing was added.
                OnPropertyChanged(new PropertyChangedEventArgs("Count"));
                OnPropertyChanged(new PropertyChangedEventArgs("Item[]"));
                OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));

                return;
            }

            // Taken before adding: with 3 items, adding 2 gives startIndex 3, matching their new
            // positions 3 and 4.
            startIndex = Count;

            // A List<T> argument is used as is, not copied, so the event carries the caller's own
            // list.
            itemsAdded = collection is List<T> ? (List<T>)collection : new List<T>(collection);

            foreach (var i in itemsAdded)
                Items.Add(i);

            OnPropertyChanged(new PropertyChangedEventArgs("Count"));
            OnPropertyChanged(new PropertyChangedEventArgs("Item[]"));
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, itemsAdded, startIndex));

        }

        /// <summary>
        /// Unlike AddRange, this defaults to Reset.
        /// </summary>
        public void RemoveRange(IEnumerable<T> collection,
            NotifyCollectionChangedAction notificationMode = NotifyCollectionChangedAction.Reset)
        {
            if (notificationMode != NotifyCollectionChangedAction.Remove && notificationMode != NotifyCollectionChangedAction.Reset)
                throw new ArgumentException("Mode must be either Remove or Reset for RemoveRange.", "notificationMode");

            if (collection == null)
                throw new ArgumentNullException("collection");

            CheckReentrancy();

            if (notificationMode == NotifyCollectionChangedAction.Reset)
            {
                // Remove takes out only the first match, so a value listed twice removes two
                // occurrences, and a missing value is skipped.
                foreach (var i in collection)
                    Items.Remove(i);

                OnPropertyChanged(new PropertyChangedEventArgs("Count"));
                OnPropertyChanged(new PropertyChangedEventArgs("Item[]"));
                OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));

                return;
            }

            var itemsRemoved = collection is List<T> ? (List<T>)collection : new List<T>(collection);

            for (var i = 0; i < itemsRemoved.Count; i++)
            {
                if (!Items.Remove(itemsRemoved[i]))
                {
                    // Absent items are dropped from itemsRemoved so that the event lists only real
                    // removals; for a List<T> argument, this edits the caller's list.
                    itemsRemoved.RemoveAt(i);

                    // Stepping back rechecks the element that slid into slot i: in [a, x, b] with
                    // x absent, b is checked next.
                    i--;
                }
            }

            OnPropertyChanged(new PropertyChangedEventArgs("Count"));
            OnPropertyChanged(new PropertyChangedEventArgs("Item[]"));
            // The index is -1 because the removed items may have come from scattered positions.
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, itemsRemoved, -1));
        }

        public void Replace(T item)
        {
            ReplaceRange(new T[] { item });
        }

        public void ReplaceRange(IEnumerable<T> collection)
        {
            if (collection == null) throw new ArgumentNullException("collection");

            // The null check runs first, so a null argument leaves the contents untouched; the
            // clear raises no event of its own, and the Reset from AddRange covers it.
            Items.Clear();
            AddRange(collection, NotifyCollectionChangedAction.Reset);
        }
    }
}
