/*
 * Code-behind for the towers UniCal view; it only loads its XAML-defined layout through
 * InitializeComponent and adds no logic.
 */
using BelraRa.Modules.UnicardCalibration.ViewModels;
using System.Windows.Controls;

namespace BelraRa.Modules.UnicardCalibration.Views
{
    /// <summary>
    /// Interaction logic for UniCalTowersView.xaml
    /// </summary>
    public partial class UniCalTowersView : UserControl
    {
        public UniCalTowersView()
        {
            InitializeComponent();
        }
    }
}
