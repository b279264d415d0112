using System.Windows.Controls;

namespace BelraRa.Views.Tabs.LeakCheck
{
    /// <summary>
    /// Interaction logic for LeakCheckView.xaml
    /// </summary>
    public partial class LeakCheckView : UserControl
    {
        /// <summary>
        /// Loads the XAML layout; all behaviour lives in bindings and view models.
        /// </summary>
        public LeakCheckView()
        {
            InitializeComponent();
        }
    }
}
