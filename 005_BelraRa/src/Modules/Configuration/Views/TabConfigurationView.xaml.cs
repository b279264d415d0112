/*
 * Code-behind for TabConfigurationView, whose constructor only loads the XAML-declared layout.
 */
using System.Windows;
using System.Windows.Controls;

namespace BelraRa.Modules.Configuration.Views
{
    public partial class TabConfigurationView : UserControl
    {
        public TabConfigurationView()
        {
            InitializeComponent();
        }
    }
}
