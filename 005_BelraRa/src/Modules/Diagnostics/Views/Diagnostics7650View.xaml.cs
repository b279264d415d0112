/*
 * Code-behind for the main 7650 diagnostics view: it only loads its XAML layout through
 * InitializeComponent, nothing more.
 */
using System.Windows;
using System.Windows.Controls;

namespace BelraRa.Modules.Diagnostics.Views
{
    /// <summary>
    /// Interaction logic for Diagnostics7650View.xaml
    /// </summary>
    public partial class Diagnostics7650View : UserControl
    {
        public Diagnostics7650View()
        {
            InitializeComponent();
        }
    }
}
