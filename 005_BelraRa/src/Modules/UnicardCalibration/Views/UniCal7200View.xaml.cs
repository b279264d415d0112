/*
 * Code-behind for the 7200 UniCal view; it only loads its XAML-defined layout through
 * InitializeComponent and adds no logic.
 */
using BelraRa.Modules.UnicardCalibration.ViewModels;
using System.Windows.Controls;

namespace BelraRa.Modules.UnicardCalibration.Views
{
    /// <summary>
    /// Interaction logic for UniCal7200View.xaml
    /// </summary>
    public partial class UniCal7200View : UserControl
    {
        public UniCal7200View()
        {
            InitializeComponent();
        }
    }
}
