using System.Windows.Controls;

namespace BelraRa.Modules.FlowRate.Views
{
    /// <summary>
    /// Interaction logic for DisplayView.xaml
    /// </summary>
    public partial class DisplayView : UserControl
    {
        public DisplayView()
        {
            // Must run first; it builds the element tree declared in the XAML.
            InitializeComponent();
        }
    }
}
