/*
 * Provides code-behind for the tabbed diagnostics view, which only loads its XAML.
 */
using System.Windows.Controls;

namespace BelraRa.Modules.Diagnostics.Views
{
    public partial class TabDiagnosticsView : UserControl
    {
        public TabDiagnosticsView()
        {
            InitializeComponent();
        }
    }
}
