using Prism.Mvvm;

namespace Belrador.Common.Modules.SplashScreen
{
    /// <summary>
    /// What the splash window shows: the title, the start-up status and, after a start-up error,
    /// the button that closes it.
    /// </summary>
    public class SplashScreenViewModel : BindableBase
    {
        private string _Title;
        private string _Status;
        private bool _IsWindowControlsVisible;

        public string Title
        {
            get { return _Title; }
            set { SetProperty(ref _Title, value); }
        }

        public string Status
        {
            get { return _Status; }
            set { SetProperty(ref _Status, value); }
        }

        public bool IsWindowControlsVisible
        {
            get { return _IsWindowControlsVisible; }
            set { SetProperty(ref _IsWindowControlsVisible, value); }
        }
    }
}
