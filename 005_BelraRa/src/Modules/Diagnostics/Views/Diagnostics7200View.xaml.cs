/*
 * Provides code-behind for the 7200 diagnostics view, which only loads its XAML.
 */
using System.Windows.Controls;

namespace BelraRa.Modules.Diagnostics.Views
{
    public partial class Diagnostics7200View : UserControl
    {
        public Diagnostics7200View()
        {
            InitializeComponent();
        }
    }
}
