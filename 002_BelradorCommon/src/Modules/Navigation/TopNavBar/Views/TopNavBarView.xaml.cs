using System.Windows.Controls;

namespace Belrador.Common.Modules.Navigation.TopNavBar.Views
{
    /// <summary>
    /// The top navigation bar: one toggle per button of its view model.
    /// </summary>
    public partial class TopNavBarView : UserControl
    {
        public TopNavBarView()
        {
            InitializeComponent();
        }
    }
}
