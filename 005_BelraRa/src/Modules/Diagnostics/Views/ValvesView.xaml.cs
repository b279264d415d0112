/*
 * Provides code-behind for the valves view, which just loads its XAML.
 */
using System.Windows.Controls;

namespace BelraRa.Modules.Diagnostics.Views
{
    public partial class ValvesView : UserControl
    {
        public ValvesView()
        {
            InitializeComponent();
        }
    }
}
