using System.Windows.Controls;

namespace BelraRa.Modules.FlowRate.Views
{
    /// <summary>
    /// Interaction logic for DiagnosticsView
    /// </summary>
    public partial class DiagnosticsView : UserControl
    {
        public DiagnosticsView()
        {
            // Must run first; it builds the named numeric inputs declared in the XAML.
            InitializeComponent();
        }
    }
}
