/*
 * Code-behind for the tabbed 7032D diagnostics view: it only loads the XAML layout through
 * InitializeComponent and adds no logic.
 */
using System.Windows;
using System.Windows.Controls;

namespace BelraRa.Modules.Diagnostics.Views.E7032D
{
    /// <summary>
    /// Interaction logic for TabDiagnostics7032DView.xaml
    /// </summary>
    public partial class TabDiagnostics7032DView : UserControl
    {
        public TabDiagnostics7032DView()
        {
            InitializeComponent();
        }
    }
}
