/*
 * Code-behind for a user control; the constructor only loads its markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace BelraRa.Modules.Display.Views
{
    public partial class CtsDisplayView : UserControl
    {
        public CtsDisplayView()
        {
            InitializeComponent();
        }
    }
}
