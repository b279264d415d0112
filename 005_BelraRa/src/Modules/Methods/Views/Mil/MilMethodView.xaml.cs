/*
 * Code-behind for the Mil method control; it only loads its XAML-defined layout.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;

namespace BelraRa.Modules.Methods.Views.Mil
{
    public partial class MilMethodView : UserControl
    {
        public MilMethodView()
        {
            InitializeComponent();
        }
    }
}
