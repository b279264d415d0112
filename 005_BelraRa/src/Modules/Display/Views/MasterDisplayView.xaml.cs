using System.Windows;

namespace BelraRa.Modules.Display.Views
{
    public partial class MasterDisplayView
    {
        /// <summary>
        /// Code-behind whose constructor does nothing but load its XAML markup.
        /// </summary>
        public MasterDisplayView()
        {          
            InitializeComponent();        
        }

    }
}
