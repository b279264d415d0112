// Stand-in for WPF's System.ComponentModel.ICollectionView (WindowsBase), for the tests on Linux:
// the members the program calls.
using System;
using System.Collections;
using System.Collections.Specialized;

namespace System.ComponentModel
{
    /// <summary>A view over a collection that shows the items its filter keeps.</summary>
    public interface ICollectionView : IEnumerable, INotifyCollectionChanged
    {
        Predicate<object> Filter { get; set; }

        void Refresh();
    }
}
