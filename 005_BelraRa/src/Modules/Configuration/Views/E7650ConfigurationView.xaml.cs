/*
 * Code-behind for E7650ConfigurationView, whose constructor only loads the XAML-declared layout.
 */
using System.Windows;
using System.Windows.Controls;

namespace BelraRa.Modules.Configuration.Views
{
    public partial class E7650ConfigurationView : UserControl
    {
        public E7650ConfigurationView()
        {
            InitializeComponent();
        }
    }
}
