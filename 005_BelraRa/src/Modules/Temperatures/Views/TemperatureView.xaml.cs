using System.Windows.Controls;

namespace BelraRa.Modules.Temperatures.Views
{
    /// <summary>
    /// Interaction logic for TemperatureView.xaml
    /// </summary>
    public partial class TemperatureView : UserControl
    {
        /// <summary>
        /// Loads the XAML layout; this view has no code-behind logic.
        /// </summary>
        public TemperatureView()
        {
            InitializeComponent();
        }
    }
}
