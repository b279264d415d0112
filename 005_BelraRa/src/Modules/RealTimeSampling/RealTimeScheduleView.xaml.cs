/*
 * Code-behind for the real-time schedule view; its constructor only loads the layout declared in
 * XAML.
 */
using System.Windows.Controls;

namespace BelraRa.Modules.RealTimeSampling
{
    /// <summary>
    /// RealTimeSampling View
    /// </summary>
    public partial class RealTimeScheduleView : UserControl
    {
        public RealTimeScheduleView()
        {
            InitializeComponent();
        }
    }
}
