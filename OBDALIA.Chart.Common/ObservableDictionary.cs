/*
 * Dictionary that raises CollectionChanged with a Reset action after each indexer set, Add, Clear
 * or Remove made through this type. These members hide rather than override the base ones, so
 * calls through a Dictionary or IDictionary reference change the data without any event.
 */
using System.Collections.Generic;
using System.Collections.Specialized;

namespace OBDALIA.Chart.Common
{
    /// <summary>
    /// OBDALIA.Chart.Common.ObservableDictionary泛型
    /// </summary>
    public class ObservableDictionary<TKey, TValue> : Dictionary<TKey, TValue>, INotifyCollectionChanged
    {
        #region Notifying members
        /// <summary>
        /// Reading a missing key throws from the base indexer; writing adds or replaces, and both
        /// are reported the same way.
        /// </summary>
        public new TValue this[TKey key]
        {
            get
            {
                return base[key];
            }
            set
            {
                base[key] = value;
                // Reset is raised without the item, the key or the old value, so listeners must
                // read the dictionary again.
                this.RaiseCollectionChangedEvent(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
            }
        }
        /// <summary>
        /// If the key already exists base.Add throws before the event, so a failed Add notifies no
        /// one.
        /// </summary>
        public new void Add(TKey key, TValue value)
        {
            base.Add(key, value);
            this.RaiseCollectionChangedEvent(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        public new void Clear()
        {
            base.Clear();
            this.RaiseCollectionChangedEvent(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        public new bool Remove(TKey key)
        {
            var result = base.Remove(key);
            // Reset is raised even when the key was missing and nothing changed.
            this.RaiseCollectionChangedEvent(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
            return result;
        }
        private NotifyCollectionChangedEventHandler collectionChanged;
        public event NotifyCollectionChangedEventHandler CollectionChanged
        {
            add { collectionChanged += value; }
            remove { collectionChanged -= value; }
        }

        /// <summary>
        /// Handlers run synchronously on the calling thread, before the changing method returns.
        /// </summary>
        private void RaiseCollectionChangedEvent(NotifyCollectionChangedEventArgs args)
        {
            if (collectionChanged != null)
            {
                collectionChanged(this, args);
            }
        }

        #endregion
    }
}
