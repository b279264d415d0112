/*
 * Code-behind for the 7200 UniCal tab view; it only loads the XAML-defined layout through
 * InitializeComponent, adding no logic of its own.
 */
using BelraRa.Modules.UnicardCalibration.ViewModels;
using System.Windows.Controls;

namespace BelraRa.Modules.UnicardCalibration.Views
{
    /// <summary>
    /// Interaction logic for TabUniCal7200View.xaml
    /// </summary>
    public partial class TabUniCal7200View : UserControl
    {
        public TabUniCal7200View()
        {
            InitializeComponent();
        }
    }
}
