/*
 * Provides code-behind for the 7200 valves diagnostics view, which just loads its XAML layout.
 */
using System.Windows.Controls;

namespace BelraRa.Modules.Diagnostics.Views
{
    /// <summary>
    /// Interaction logic for Diagnostics7200ValvesView.xaml
    /// </summary>
    public partial class Diagnostics7200ValvesView : UserControl
    {
        public Diagnostics7200ValvesView()
        {
            InitializeComponent();
        }
    }
}
