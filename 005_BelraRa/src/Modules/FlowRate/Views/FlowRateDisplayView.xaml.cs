using System.Windows.Controls;

namespace BelraRa.Modules.FlowRate.Views
{
    /// <summary>
    /// Partial class that represents the FlowRateDisplayView 
    /// </summary>
    public partial class FlowRateDisplayView : UserControl
    {
        public FlowRateDisplayView()
        {
            // Must run first; it builds the element tree declared in the XAML.
            InitializeComponent();
        }
    }
}
