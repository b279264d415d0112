/*
 * Code-behind for the 7032D position view: it only loads the XAML layout through
 * InitializeComponent and adds no logic.
 */
using System.Windows;
using System.Windows.Controls;

namespace BelraRa.Modules.Diagnostics.Views.E7032D {
    /// <summary>
    /// Interaction logic for Diagnostics7032DPositionView.xaml
    /// </summary>
    public partial class Diagnostics7032DPositionView : UserControl {

        public Diagnostics7032DPositionView() {
            InitializeComponent();
        }
    }
}
