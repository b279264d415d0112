/*
 * Provides code-behind for the 7410 diagnostics view, which only loads its XAML.
 */
using System.Windows.Controls;

namespace BelraRa.Modules.Diagnostics.Views
{
    public partial class Diagnostics7410View : UserControl
    {
        public Diagnostics7410View()
        {
            InitializeComponent();
        }
    }
}
