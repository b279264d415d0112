/*
 * Provides code-behind for the diagnostics grid view; construction only loads its XAML.
 */
using System.Windows.Controls;

namespace BelraRa.Modules.Diagnostics.Views
{
    /// <summary>
    /// Interaction logic for DiagnosticsGridView.xaml
    /// </summary>
    public partial class DiagnosticsGridView : UserControl
    {
        public DiagnosticsGridView()
        {
            InitializeComponent();
        }
    }
}
