/*
 * Code-behind for the real-time schedule tab user control; its only work is loading the tab's XAML
 * markup through InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

namespace BelraRa.Modules.RealTimeSampling
{
    /// <summary>
    /// Interaction logic for TabRealTimeScheduleView.xaml
    /// </summary>
    public partial class TabRealTimeScheduleView : UserControl
    {
        #region Constructor
        public TabRealTimeScheduleView()
        {
            InitializeComponent();
        }
        #endregion Constructor
    }
}
