/*
 * Code-behind for the CTS flows and volumes control; it only loads its XAML-defined layout.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;

namespace BelraRa.Modules.Methods.Views.Cts
{
    public partial class CtsFlowsVolumesView : UserControl
    {
        public CtsFlowsVolumesView()
        {
            InitializeComponent();
        }
    }
}
