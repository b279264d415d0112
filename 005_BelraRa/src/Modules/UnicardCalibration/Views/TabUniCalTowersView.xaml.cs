/*
 * Code-behind for the towers UniCal tab view; it only loads the XAML-defined layout through
 * InitializeComponent, adding no logic of its own.
 */
using BelraRa.Modules.UnicardCalibration.ViewModels;
using System.Windows.Controls;

namespace BelraRa.Modules.UnicardCalibration.Views
{
    /// <summary>
    /// Interaction logic for TabUniCalTowersView.xaml
    /// </summary>
    public partial class TabUniCalTowersView : UserControl
    {
        public TabUniCalTowersView()
        {
            InitializeComponent();
        }
    }
}
