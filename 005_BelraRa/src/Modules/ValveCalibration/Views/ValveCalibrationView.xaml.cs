/*
 * Code-behind for the valve calibration view, whose constructor only loads its XAML-defined
 * content.
 */
using System.Windows.Controls;

namespace BelraRa.Modules.ValveCalibration.Views
{
    /// <summary>
    /// Interaction logic for ValveCalibrationView.xaml
    /// </summary>
    public partial class ValveCalibrationView : UserControl
    {
        public ValveCalibrationView()
        {
            InitializeComponent();
        }
    }
}
