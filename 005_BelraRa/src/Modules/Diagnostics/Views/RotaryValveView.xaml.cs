/*
 * Provides code-behind for the rotary valve view, which only loads its XAML.
 */
using System.Windows.Controls;

namespace BelraRa.Modules.Diagnostics.Views
{
    public partial class RotaryValveView : UserControl
    {
        public RotaryValveView()
        {
            InitializeComponent();
        }
    }
}
