/*
 * Provides code-behind for the 7200 temperature diagnostics view; it does nothing beyond loading
 * the XAML.
 */
using System.Windows.Controls;

namespace BelraRa.Modules.Diagnostics.Views
{
    /// <summary>
    /// Interaction logic for Diagnostics7200TemperatureView.xaml
    /// </summary>
    public partial class Diagnostics7200TemperatureView : UserControl
    {
        public Diagnostics7200TemperatureView()
        {
            InitializeComponent();
        }
    }
}
