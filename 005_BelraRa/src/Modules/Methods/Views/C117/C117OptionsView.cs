/*
 * User control code-behind whose constructor just loads the paired XAML.
 */
#pragma warning disable SA1649
using System.Windows.Controls;

namespace BelraRa.Modules.Methods.Views.C117
{
    /// <summary>
    /// Interaction logic for C117OptionsView.xaml
    /// </summary>
    public partial class C117OptionsView : UserControl
    {
        public C117OptionsView()
        {
            // Must run before named elements are accessed.
            this.InitializeComponent();
        }
    }
}
