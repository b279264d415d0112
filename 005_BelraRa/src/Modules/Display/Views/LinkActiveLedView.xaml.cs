/*
 * Code-behind for a user control whose constructor only loads its XAML-defined layout.
 */
using System.Windows;
using System.Windows.Controls;

namespace BelraRa.Modules.Display.Views
{
    public partial class LinkActiveLEDView : UserControl
    {
        public LinkActiveLEDView()
        {
            InitializeComponent();            
        }
    }
}
