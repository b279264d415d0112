/*
 * WPF user control with no logic beyond loading its XAML layout.
 */
#pragma warning disable SA1649
using System.Windows.Controls;

namespace BelraRa.Modules.Methods.Views.C2
{
    /// <summary>
    /// Interaction logic for C2TrapControlView.xaml
    /// </summary>
    public partial class C2TrapControlView : UserControl
    {
        public C2TrapControlView()
        {
            // Builds the visual tree from that markup.
            this.InitializeComponent();
        }
    }
}
