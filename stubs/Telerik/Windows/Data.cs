// Stand-in for Telerik UI for WPF (Telerik.Windows.Data), which no registry here serves: the
// collection view the grids bind to, as a WPF list collection view.
using System.Collections;
using System.Windows.Data;

namespace Telerik.Windows.Data
{
    public class QueryableCollectionView : ListCollectionView
    {
        public QueryableCollectionView(IList sourceCollection) : base(sourceCollection)
        {
        }
    }
}
