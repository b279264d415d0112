/*
 * Code-behind for the real-time calibration user control; its only work is loading the control's
 * XAML markup through InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

namespace BelraRa.Modules.RealTimeCalibration
{
    /// <summary>
    /// Interaction logic for RealTimeCalibrationView.xaml
    /// </summary>
    public partial class RealTimeCalibrationView : UserControl
    {
        #region Constructor
        public RealTimeCalibrationView()
        {
            InitializeComponent();
        }
        #endregion Constructor
    }
}
