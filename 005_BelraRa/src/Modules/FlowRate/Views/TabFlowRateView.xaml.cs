using System.Windows.Controls;

namespace BelraRa.Modules.FlowRate.Views
{
    /// <summary>
    /// Interaction logic for TabFlowRateView
    /// </summary>
    public partial class TabFlowRateView : UserControl
    {
        public TabFlowRateView()
        {
            // Must run first; it builds the element tree declared in the XAML.
            InitializeComponent();
        }
    }
}
