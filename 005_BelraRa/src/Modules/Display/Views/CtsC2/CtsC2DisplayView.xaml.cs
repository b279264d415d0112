/*
 * Code-behind for a user control whose constructor only loads its XAML layout through
 * InitializeComponent.
 */
using System.Windows.Controls;

namespace BelraRa.Modules.Display.Views.CtsC2
{
    /// <summary>
    /// Interaction logic for CtsC2DisplayView.xaml
    /// </summary>
    public partial class CtsC2DisplayView : UserControl
    {  
        public CtsC2DisplayView()
        {
            InitializeComponent();
        }

        private void LoopValveNoLoopView_Loaded()
        {

        }
    }
}
