// Stand-in for Telerik UI for WPF (Telerik.Windows.Controls.Input), which no registry here serves:
// the numeric input the views declare, as a plain WPF text box.
using System.Windows.Controls;

namespace Telerik.Windows.Controls
{
    public class RadMaskedNumericInput : TextBox
    {
    }
}
