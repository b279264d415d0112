// Stand-in for WPF's System.Windows.Data.CollectionViewSource (PresentationFramework), for the
// tests on Linux: the default view of a collection, one per collection.
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;

namespace System.Windows.Data
{
    public class CollectionViewSource
    {
        private static readonly ConditionalWeakTable<object, CollectionView> _DefaultViews = new ConditionalWeakTable<object, CollectionView>();

        /// <summary>The same view each time for the same collection; null for no collection.</summary>
        public static ICollectionView GetDefaultView(object source)
        {
            if (source is not IEnumerable collection) return null;
            return _DefaultViews.GetValue(source, _ => new CollectionView(collection));
        }
    }

    /// <summary>Shows the items of its collection that its filter keeps, in their order.</summary>
    public class CollectionView : ICollectionView
    {
        private readonly IEnumerable _Collection;

        public CollectionView(IEnumerable collection) { _Collection = collection; }

        public Predicate<object> Filter { get; set; }

        public event NotifyCollectionChangedEventHandler CollectionChanged;

        /// <summary>Tells whoever shows the view that the items it keeps are to be read again.</summary>
        public void Refresh()
        {
            CollectionChanged?.Invoke(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        public IEnumerator GetEnumerator()
        {
            return _Collection.Cast<object>().Where(item => Filter == null || Filter(item)).GetEnumerator();
        }
    }
}
