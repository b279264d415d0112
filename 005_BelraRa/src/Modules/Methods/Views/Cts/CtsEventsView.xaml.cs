/*
 * Code-behind for the CTS events control; it only loads its XAML-defined layout.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;

namespace BelraRa.Modules.Methods.Views.Cts
{
    public partial class CtsEventsView : UserControl
    {
        public CtsEventsView()
        {
            InitializeComponent();
        }
    }
}
