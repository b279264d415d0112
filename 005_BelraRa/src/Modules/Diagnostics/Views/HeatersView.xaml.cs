/*
 * Provides code-behind for the heaters view, which just loads its XAML.
 */
using System.Windows.Controls;

namespace BelraRa.Modules.Diagnostics.Views
{
    public partial class HeatersView : UserControl
    {
        public HeatersView()
        {
            InitializeComponent();
        }
    }
}
