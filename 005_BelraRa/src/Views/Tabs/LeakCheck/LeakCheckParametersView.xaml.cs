/*
 * Code-behind for the leak check parameters view; it only loads its XAML markup via
 * InitializeComponent.
 */
using System.Windows.Controls;

namespace BelraRa.Views.Tabs.LeakCheck
{
    public partial class LeakCheckParametersView : UserControl
    {
        #region Public Constructors

        public LeakCheckParametersView()
        {
            InitializeComponent();
        }

        #endregion Public Constructors
    }
}
