/*
 * Provides code-behind for the 7200 miscellaneous diagnostics view, which just loads its XAML.
 */
using System.Windows.Controls;

namespace BelraRa.Modules.Diagnostics.Views
{
    /// <summary>
    /// Interaction logic for Diagnostics7200MiscView.xaml
    /// </summary>
    public partial class Diagnostics7200MiscView : UserControl
    {
        public Diagnostics7200MiscView()
        {
            InitializeComponent();
        }
    }
}
