/*
 * Code-behind for a WPF user control that only loads its markup.
 */
#pragma warning disable SA1649
using System.Windows.Controls;

namespace BelraRa.Modules.Methods.Views.C2
{
    /// <summary>
    /// Interaction logic for C2EventsView.xaml
    /// </summary>
    public partial class C2EventsView : UserControl
    {
        public C2EventsView()
        {
            // Creates the elements declared in its XAML.
            this.InitializeComponent();
        }
    }
}
