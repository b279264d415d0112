/*
 * WPF user control code-behind; all of its content comes from XAML.
 */
#pragma warning disable SA1649
using System.Windows.Controls;

namespace BelraRa.Modules.Methods.Views.C2
{
    /// <summary>
    /// Interaction logic for C2FlowsVolumesView.xaml
    /// </summary>
    public partial class C2FlowsVolumesView : UserControl
    {
        public C2FlowsVolumesView()
        {
            // Loads that markup into this control instance.
            this.InitializeComponent();
        }
    }
}
