// Stand-in for Telerik UI for WPF (Telerik.Windows.Controls.GridView), which no registry here
// serves: a grid column that builds its cell element in code, as a WPF DataGrid column.
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls.GridView;

namespace Telerik.Windows.Controls
{
    /// <summary>A DataGrid column whose cells show the element that CreateCellElement builds.</summary>
    public abstract class GridViewColumn : DataGridColumn
    {
        public abstract FrameworkElement CreateCellElement(GridViewCell cell, object dataItem);

        protected override FrameworkElement GenerateElement(DataGridCell cell, object dataItem)
        {
            return CreateCellElement(new GridViewCell(cell), dataItem);
        }

        protected override FrameworkElement GenerateEditingElement(DataGridCell cell, object dataItem)
        {
            return GenerateElement(cell, dataItem);
        }
    }
}

namespace Telerik.Windows.Controls.GridView
{
    /// <summary>
    /// The cell a column builds its element for. Content is what the cell shows now, so a
    /// recycled cell hands back the element it was given before.
    /// </summary>
    public class GridViewCell
    {
        readonly DataGridCell _Cell;

        internal GridViewCell(DataGridCell cell)
        {
            _Cell = cell;
        }

        public object Content
        {
            get { return _Cell.Content; }
        }
    }
}
