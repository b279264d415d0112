/*
 * Code-behind for the temperature tab view. Its constructor only loads the XAML-defined layout
 * through InitializeComponent.
 */
using System.Windows.Controls;

namespace BelraRa.Modules.Temperatures.Views
{
    /// <summary>
    /// Interaction logic for TabTemperatureView.xaml
    /// </summary>
    public partial class TabTemperatureView : UserControl
    {
        public TabTemperatureView()
        {
            InitializeComponent();
        }
    }


   



}
