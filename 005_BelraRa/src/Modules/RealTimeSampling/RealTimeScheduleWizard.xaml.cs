/*
 * Code-behind for the real-time schedule wizard control; its constructor only loads the layout
 * declared in XAML.
 */
using System.Windows.Controls;

namespace BelraRa.Modules.RealTimeSampling
{
    /// <summary>
    /// Interaction logic for RealTimeScheduleWizard.xaml
    /// </summary>
    public partial class RealTimeScheduleWizard : UserControl
    {
        public RealTimeScheduleWizard()
        {
            InitializeComponent();
        }
    }
}
