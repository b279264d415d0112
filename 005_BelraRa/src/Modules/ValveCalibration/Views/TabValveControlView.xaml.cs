/*
 * Code-behind for the valve control tab view, whose constructor only loads its XAML-defined
 * content.
 */
using System.Windows.Controls;

namespace BelraRa.Modules.ValveCalibration.Views
{
    /// <summary>
    /// Interaction logic for TabValveControlView.xaml
    /// </summary>
    public partial class TabValveControlView : UserControl
    {
        public TabValveControlView()
        {
            InitializeComponent();
        }
    }
}
