using System.Windows;

namespace Belrador.Common.Modules.SplashScreen
{
    /// <summary>
    /// The splash window shown while the program starts.
    /// </summary>
    public partial class SplashScreenView : Window
    {
        public SplashScreenView()
        {
            InitializeComponent();
        }

        private void OnCloseClick(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
