/*
 * Provides code-behind for the indicator view, which just loads its XAML.
 */
using System.Windows.Controls;

namespace BelraRa.Modules.Diagnostics.Views
{
    public partial class IndicatorView : UserControl
    {
        public IndicatorView()
        {
            InitializeComponent();
        }
    }
}
