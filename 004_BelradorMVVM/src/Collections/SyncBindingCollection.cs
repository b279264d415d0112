/*
 * Wraps each clear, insert, remove and set so that the collection is first registered for WPF
 * binding synchronization, then changed under a private lock. WPF also takes that lock when it
 * reads the collection for bound views, so background-thread edits and UI reads use the same lock.
 */
namespace Belrador.MVVM.Collections
{
    using System.Collections.ObjectModel;
    using System.Windows.Data;

    public class SyncBindingCollection<T> : Collection<T>
    {
        /// <summary>
        /// This lock object is shared with WPF through EnableCollectionSynchronization and held
        /// around every base mutation.
        /// </summary>
        private readonly object _Lock = new object();

        private bool _CollectionSynchronizationEnabled;

        protected override void ClearItems()
        {
            this.EnableCollectionSynchronizationIfNeeded();

            lock (this._Lock)
            {
                base.ClearItems();
            }
        }

        protected override void InsertItem(int index, T item)
        {
            this.EnableCollectionSynchronizationIfNeeded();

            lock (this._Lock)
            {
                base.InsertItem(index, item);
            }
        }

        protected override void RemoveItem(int index)
        {
            this.EnableCollectionSynchronizationIfNeeded();

            lock (this._Lock)
            {
                base.RemoveItem(index);
            }
        }

        protected override void SetItem(int index, T item)
        {
            this.EnableCollectionSynchronizationIfNeeded();

            lock (this._Lock)
            {
                base.SetItem(index, item);
            }
        }

        private void EnableCollectionSynchronizationIfNeeded()
        {
            if (this._CollectionSynchronizationEnabled)
            {
                return;
            }

            // The flag is set before the dispatcher call, so later mutations skip registration.
            this._CollectionSynchronizationEnabled = true;

            // Invoke blocks until the UI thread finishes registering, and it needs
            // Application.Current to exist.
            System.Windows.Application.Current.Dispatcher.Invoke(() => BindingOperations.EnableCollectionSynchronization(this, this._Lock));
        }
    }
}
