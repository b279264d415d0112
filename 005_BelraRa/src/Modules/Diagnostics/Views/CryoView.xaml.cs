/*
 * Provides code-behind for the cryo view, which only loads its XAML layout.
 */
using System.Windows.Controls;

namespace BelraRa.Modules.Diagnostics.Views
{
    public partial class CryoView : UserControl
    {
        public CryoView()
        {
            InitializeComponent();
        }
    }
}
