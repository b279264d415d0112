/*
 * Code-behind that only instantiates the XAML-defined content of a WPF user control.
 */
#pragma warning disable SA1649
using System.Windows.Controls;

namespace BelraRa.Modules.Methods.Views.C2
{
    /// <summary>
    /// Interaction logic for C2ULMControlView.xaml
    /// </summary>
    public partial class C2ULMControlView : UserControl
    {
        public C2ULMControlView()
        {
            // Without this call the control shows nothing.
            this.InitializeComponent();
        }
    }
}
