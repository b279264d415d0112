/*
 * Provides code-behind for the vertical 7650 diagnostics view, which only loads its XAML.
 */
using System.Windows.Controls;

namespace BelraRa.Modules.Diagnostics.Views
{
    /// <summary>
    /// Interaction logic for DiagnosticsVertical7650View.xaml
    /// </summary>
    public partial class DiagnosticsVertical7650View : UserControl
    {
        public DiagnosticsVertical7650View()
        {
            InitializeComponent();
        }
    }
}
