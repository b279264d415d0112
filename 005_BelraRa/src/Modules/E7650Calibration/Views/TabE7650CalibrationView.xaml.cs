/*
 * Code-behind for the 7650 calibration tab view; it only loads the markup defined in XAML.
 */
using System.Windows.Controls;

namespace BelraRa.Modules.E7650Calibration.Views
{
    /// <summary>
    /// Interaction logic for TabE7650CalibrationView.xaml
    /// </summary>
    public partial class TabE7650CalibrationView : UserControl
    {
        public TabE7650CalibrationView()
        {
            InitializeComponent();
        }
    }
}
