/*
 * Code-behind for a user control whose constructor only loads its XAML layout through
 * InitializeComponent.
 */
using System.Windows.Controls;

namespace BelraRa.Modules.Display.Views.CtsC117
{
    /// <summary>
    /// Interaction logic for CtsC117DisplayView.xaml
    /// </summary>
    public partial class CtsC117DisplayView : UserControl
    {  
        public CtsC117DisplayView()
        {
            InitializeComponent();
        }

        private void LoopValveNoLoopView_Loaded()
        {

        }
    }
}
