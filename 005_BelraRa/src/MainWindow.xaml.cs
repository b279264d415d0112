/*
 * Main window shell that titles itself with the entry assembly version and waits for the splash
 * screen to close before activating. On closing it shows two Telerik confirm dialogs: whether to
 * exit, then whether to save the sequence table before the view model shuts the instrument down.
 * Answering No to the first dialog cancels the close.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Reflection;
using System.Windows;
using System.Windows.Threading;

using Belrador.Common.Modules.SplashScreen;
using Telerik.Windows.Controls;

namespace BelraRa
{
    public partial class MainWindow : Window
    {
        #region Private Fields

        /// <summary>
        /// Filled by the dialogs' Closed callbacks; DialogResult is nullable, and only true counts
        /// as Yes.
        /// </summary>
        bool? onDialogCloseResult;
        bool? onDialogSaveResult;

        #endregion Private Fields

        #region Public Constructors

        /// <summary>
        /// The title uses the same "Belrador 7200 CTS - version" format as the splash screen.
        /// </summary>
        public MainWindow()
        {
            InitializeComponent();
            Version asmVersion = Assembly.GetEntryAssembly().GetName().Version;
            Title = $"Belrador 7200 CTS - {asmVersion}";
            Loaded += MainWindow_Loaded;
            Closing += MainWindow_Closing;
        }

        #endregion Public Constructors

        #region Private Properties

        /// <summary>
        /// Null when DataContext is not an InstrumentViewModel.
        /// </summary>
        InstrumentViewModel MyViewModel
        {
            get { return DataContext as InstrumentViewModel; }
        }

        #endregion Private Properties

        #region Private Methods

        /// <summary>
        /// Unsubscribes at once so this runs only for the first Loaded, waits at most 5,000 ms for
        /// the splash to report closed, then activates the window at ContextIdle priority, after
        /// pending higher-priority dispatcher work.
        /// </summary>
        void MainWindow_Loaded(object sender, RoutedEventArgs e)
        {
            Loaded -= MainWindow_Loaded;
            SplashScreenHelper.IsSplashScreenClosed?.WaitOne(5000);
            SplashScreenHelper.IsSplashScreenClosed?.Dispose();
            Debug.WriteLine("1) DONE!", DateTime.Now.ToString());
            Dispatcher.BeginInvoke(new Action(() => Activate()), DispatcherPriority.ContextIdle);
        }

        void MainWindow_Closing(object sender, CancelEventArgs e)
        {
            string closeMessage = "Are you sure you want to exit?";
            RadWindow.Confirm(new DialogParameters
            {
                Header = "Belrador 7200 CTS",
                Content = closeMessage,
                OkButtonContent = "Yes",
                CancelButtonContent = "No",
                Closed = OnConfirmClosed
            });

            // Read right after Confirm returns, so the check depends on OnConfirmClosed having
            // stored the answer by then; any value other than true cancels the close.
            if (onDialogCloseResult == true)
            {
                string saveMessage = "Would you like to save the sequence table?";
                RadWindow.Confirm(new DialogParameters
                {
                    Header = "Belrador 7200 CTS",
                    Content = saveMessage,
                    OkButtonContent = "Yes",
                    CancelButtonContent = "No",
                    Closed = OnConfirmSave
                });

                if (onDialogSaveResult == true)
                {
                    MyViewModel.BackupSequenceTable();
                }
                MyViewModel?.OnClosing();
            }
            else
            {
                e.Cancel = true;
            }
        }

        void OnConfirmClosed(object sender, WindowClosedEventArgs e)
        {
            onDialogCloseResult = e.DialogResult;
        }

        void OnConfirmSave(object sender, WindowClosedEventArgs e)
        {
            onDialogSaveResult = e.DialogResult;
        }

        #endregion Private Methods
    }
}
