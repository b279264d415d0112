/*
 * Code-behind for the CTS options control; it only loads its XAML-defined layout.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;

namespace BelraRa.Modules.Methods.Views.Cts
{
    public partial class CtsOptionsView : UserControl
    {
        public CtsOptionsView()
        {
            InitializeComponent();
        }
    }
}
