/*
 * User control code-behind whose constructor just loads the paired XAML.
 */
#pragma warning disable SA1649
using System.Windows.Controls;

namespace BelraRa.Modules.Methods.Views.C2
{
    /// <summary>
    /// Interaction logic for C2OptionsView.xaml
    /// </summary>
    public partial class C2OptionsView : UserControl
    {
        public C2OptionsView()
        {
            // Must run before named elements are accessed.
            this.InitializeComponent();
        }
    }
}
