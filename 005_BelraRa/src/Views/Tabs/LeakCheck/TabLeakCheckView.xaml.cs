using System.Windows.Controls;

namespace BelraRa.Views.Tabs.LeakCheck
{
    /// <summary>
    /// Interaction logic for TabLeakCheckView.xaml
    /// </summary>
    public partial class TabLeakCheckView : UserControl
    {
        /// <summary>
        /// Loads the XAML layout; the tab holds no code-behind logic.
        /// </summary>
        public TabLeakCheckView()
        {
            InitializeComponent();
        }
    }
}
