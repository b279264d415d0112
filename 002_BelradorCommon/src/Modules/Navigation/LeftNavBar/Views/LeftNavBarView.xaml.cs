using System.Windows.Controls;

namespace Belrador.Common.Modules.Navigation.LeftNavBar.Views
{
    /// <summary>
    /// The left navigation bar: the items of the open section, with their children.
    /// </summary>
    public partial class LeftNavBarView : UserControl
    {
        public LeftNavBarView()
        {
            InitializeComponent();
        }
    }
}
