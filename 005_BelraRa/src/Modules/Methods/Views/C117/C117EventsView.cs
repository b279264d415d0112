/*
 * Code-behind for a WPF user control that only loads its markup.
 */
#pragma warning disable SA1649
using System.Windows.Controls;

namespace BelraRa.Modules.Methods.Views.C117
{
    /// <summary>
    /// Interaction logic for C117EventsView.xaml
    /// </summary>
    public partial class C117EventsView : UserControl
    {
        public C117EventsView()
        {
            // Creates the elements declared in its XAML.
            this.InitializeComponent();
        }
    }
}
