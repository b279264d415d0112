/*
 * Provides code-behind for the pressure sensor view, which only loads its XAML.
 */
using System.Windows.Controls;

namespace BelraRa.Modules.Diagnostics.Views
{
    public partial class PressureSensorView : UserControl
    {
        public PressureSensorView()
        {
            InitializeComponent();
        }
    }
}
