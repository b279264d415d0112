/*
 * Code-behind for the real-time calibration tab; it only loads its XAML-defined layout.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;

namespace BelraRa.Modules.RealTimeCalibration
{
    public partial class TabRealTimeCalibrationView : UserControl
    {
        public TabRealTimeCalibrationView()
        {
            InitializeComponent();
        }
    }
}
