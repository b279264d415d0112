/*
 * Provides code-behind for the main diagnostics view, which only loads its XAML.
 */
using System.Windows.Controls;

namespace BelraRa.Modules.Diagnostics.Views
{
    public partial class DiagnosticsView : UserControl
    {
        public DiagnosticsView()
        {
            InitializeComponent();
        }
    }
}
