/*
 * Code-behind for the 7650 movement view: it only loads the XAML layout through
 * InitializeComponent and adds no logic.
 */
using System.Windows;
using System.Windows.Controls;

namespace BelraRa.Modules.Diagnostics.Views {
    /// <summary>
    /// Interaction logic for Diagnostics7650MovementView.xaml
    /// </summary>
    public partial class Diagnostics7650MovementView : UserControl {

        public Diagnostics7650MovementView() {
            InitializeComponent();
        }
    }
}
