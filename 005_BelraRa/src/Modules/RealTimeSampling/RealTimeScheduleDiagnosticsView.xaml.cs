/*
 * Code-behind for the real-time schedule diagnostics view; it only loads the markup defined in
 * XAML.
 */
using System.Windows.Controls;

namespace BelraRa.Modules.RealTimeSampling
{
    /// <summary>
    /// Interaction logic for RealTimeScheduleDiagnosticsView.xaml
    /// </summary>
    public partial class RealTimeScheduleDiagnosticsView : UserControl
    {
        public RealTimeScheduleDiagnosticsView()
        {
            InitializeComponent();
        }
    }
}
