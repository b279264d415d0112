// Stand-in for Telerik UI for WPF's Telerik.Windows.Data.QueryableCollectionView, which no
// registry here serves: a view over a collection that grids and reports read its items through.
using System.Collections;

namespace Telerik.Windows.Data
{
    public class QueryableCollectionView : IEnumerable
    {
        public QueryableCollectionView(IEnumerable sourceCollection)
        {
            SourceCollection = sourceCollection;
        }

        public IEnumerable SourceCollection { get; }

        public IEnumerator GetEnumerator()
        {
            return SourceCollection.GetEnumerator();
        }
    }
}
