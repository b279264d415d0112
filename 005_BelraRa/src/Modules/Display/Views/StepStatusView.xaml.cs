/*
 * User control code-behind; its constructor only builds the layout from markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace BelraRa.Modules.Display.Views
{
    public partial class StepStatusView : UserControl
    {
        public StepStatusView()
        {
            InitializeComponent();
        }
    }
}
