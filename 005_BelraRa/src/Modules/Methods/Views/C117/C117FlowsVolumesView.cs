/*
 * Code-behind of a WPF user control; all of its content comes from XAML.
 */
#pragma warning disable SA1649
using System.Windows.Controls;

namespace BelraRa.Modules.Methods.Views.C117
{
    /// <summary>
    /// Interaction logic for C117FlowsVolumesView.xaml
    /// </summary>
    public partial class C117FlowsVolumesView : UserControl
    {
        public C117FlowsVolumesView()
        {
            // Loads that markup into this control instance.
            this.InitializeComponent();
        }
    }
}
