using System.Windows.Controls;

namespace BelraRa.Modules.E7650Calibration.Views
{
    /// <summary>
    /// Interaction logic for UniCal7650View.xaml
    /// </summary>
    public partial class UniCal7650View : UserControl
    {
        /// <summary>
        /// Only loads the XAML; this file adds no logic.
        /// </summary>
        public UniCal7650View()
        {
            InitializeComponent();
        }
    }
}
