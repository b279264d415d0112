/*
 * Code-behind for a WPF user control; its constructor only loads the XAML layout.
 */
#pragma warning disable SA1649
using System.Windows.Controls;

namespace BelraRa.Modules.Methods.Views.Cts
{
    /// <summary>
    /// Interaction logic for CtsTrapControlView.xaml
    /// </summary>
    public partial class CtsTrapControlView : UserControl
    {
        public CtsTrapControlView()
        {
            // Generated from the paired markup file.
            this.InitializeComponent();
        }
    }
}
