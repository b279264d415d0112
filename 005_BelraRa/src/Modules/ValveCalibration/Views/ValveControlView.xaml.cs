using System.Windows.Controls;

namespace BelraRa.Modules.ValveCalibration.Views
{
    /// <summary>
    /// Interaction logic for ValveControlView.xaml
    /// </summary>
    public partial class ValveControlView : UserControl
    {
        public ValveControlView()
        {
            InitializeComponent();
        }
    }
}
