/*
 * Code-behind for ConfigurationView, whose constructor only loads the XAML-declared layout.
 */
using System.Windows;
using System.Windows.Controls;

namespace BelraRa.Modules.Configuration.Views
{
    public partial class ConfigurationView : UserControl
    {
        public ConfigurationView()
        {
            InitializeComponent();
        }
    }
}
