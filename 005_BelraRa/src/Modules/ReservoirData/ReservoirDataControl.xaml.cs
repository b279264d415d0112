/*
 * Code-behind for the reservoir data user control; its only work is loading the control's XAML
 * markup through InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

namespace BelraRa.Modules.ReservoirData
{
    /// <summary>
    /// Interaction logic for ReservoirDataControl.xaml
    /// </summary>
    public partial class ReservoirDataControl : UserControl
    {
        #region Constructor
        public ReservoirDataControl()
        {
            InitializeComponent();
        }
        #endregion Constructor
    }
}
