using System.Collections.Concurrent;
using System.Collections.Generic;

namespace Belrador.Common.Collections
{
    /// <summary>
    /// A thread-safe queue that holds at most Size items: enqueuing onto a full queue drops the
    /// oldest items, so the queue always keeps the latest readings.
    /// </summary>
    public class FixedConcurrentQueue<T> : ConcurrentQueue<T>
    {
        private readonly object _SyncRoot = new object();

        public FixedConcurrentQueue(int size)
        {
            Size = size;
        }

        /// <summary>
        /// Starts with the items of the collection; when it holds more than size items only the
        /// last size of them are kept.
        /// </summary>
        public FixedConcurrentQueue(IEnumerable<T> collection, int size)
            : base(collection)
        {
            Size = size;
            TrimToSize();
        }

        public int Size { get; }

        public new void Enqueue(T item)
        {
            base.Enqueue(item);
            TrimToSize();
        }

        private void TrimToSize()
        {
            lock (_SyncRoot)
            {
                while (Count > Size && TryDequeue(out _))
                {
                }
            }
        }
    }
}
