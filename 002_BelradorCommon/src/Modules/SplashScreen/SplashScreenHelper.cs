using System;
using System.Runtime.CompilerServices;
using System.Threading;

namespace Belrador.Common.Modules.SplashScreen
{
    /// <summary>
    /// Drives the splash window, which runs on its own thread and dispatcher: every call is passed
    /// to that dispatcher, and does nothing while there is no splash window (no window type is
    /// touched then, so the calls are safe where WPF is not loaded). IsSplashScreenShown is set
    /// once the window shows, IsSplashScreenClosed once it has closed.
    /// </summary>
    public static class SplashScreenHelper
    {
        private static readonly SplashScreenViewModel _ViewModel = new SplashScreenViewModel();
        private static object _SplashScreen;

        public static EventWaitHandle IsSplashScreenShown { get; } = new ManualResetEvent(false);

        public static EventWaitHandle IsSplashScreenClosed { get; } = new ManualResetEvent(false);

        /// <summary>
        /// The splash window; set on the thread that runs it.
        /// </summary>
        public static SplashScreenView SplashScreen
        {
            get { return (SplashScreenView)_SplashScreen; }
            set
            {
                _SplashScreen = value;
                if (value == null)
                    return;
                value.DataContext = _ViewModel;
                value.Closed += (s, e) => Signal(IsSplashScreenClosed);
            }
        }

        /// <summary>
        /// Shows the splash window with the title; the close button shows only when asked.
        /// </summary>
        public static void Show(string title, bool isWindowControlsVisible)
        {
            if (_SplashScreen == null)
                return;
            _ViewModel.Title = title;
            _ViewModel.IsWindowControlsVisible = isWindowControlsVisible;
            Invoke(ShowWindow);
        }

        public static void ShowStartUpStatus(string status)
        {
            _ViewModel.Status = status;
        }

        /// <summary>
        /// Shows the close button, so that a start-up error stays on screen until the user closes
        /// it.
        /// </summary>
        public static void ShowWindowControls()
        {
            _ViewModel.IsWindowControlsVisible = true;
        }

        public static void Close()
        {
            if (_SplashScreen != null)
                Invoke(CloseWindow);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ShowWindow()
        {
            SplashScreen.Show();
            Signal(IsSplashScreenShown);
        }

        /// <summary>
        /// The program waits on these handles and then disposes them; a signal that comes after
        /// that has no one to wake.
        /// </summary>
        private static void Signal(EventWaitHandle handle)
        {
            try
            {
                handle.Set();
            }
            catch (ObjectDisposedException)
            {
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void CloseWindow()
        {
            SplashScreen.Close();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Invoke(Action action)
        {
            SplashScreenView view = SplashScreen;
            if (view.Dispatcher.CheckAccess())
                action();
            else
                view.Dispatcher.Invoke(action);
        }
    }
}
