/*
 * The constructor calls InitializeComponent to build the control's XAML-declared layout, and no
 * other logic is defined here.
 */
using System.Windows;
using System.Windows.Controls;

namespace BelraRa.Modules.Configuration.Views
{
    /// <summary>
    /// Interaction logic for newZAxisView.xaml
    /// </summary>
    public partial class newZAxisView : UserControl
    {
        public newZAxisView()
        {
            InitializeComponent();
        }
    }
}
