/*
 * Builds the main instrument view model while a splash screen, running on its own STA thread,
 * reports progress. The constructor starts that thread, waits for the splash to appear, then runs
 * Initialize, which creates folders, files and the database, loads configuration and autosampler
 * positions, constructs the instrument and builds navigation, whose view models become the public
 * properties. A startup failure leaves the splash open showing the error; otherwise the splash is
 * closed. The main window later calls BackupSequenceTable and OnClosing during exit.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Threading;

using Belrador.Logging;
using Belrador.Common.Modules.StepStatus.Events;
using Belrador.Common.Modules.SplashScreen;
using BelraRa.Infrastructure.Directories;
using BelraRa.Infrastructure.Images;
using BelraRa.Infrastructure.Models.Steps;
using BelraRa.Models.Core;
using BelraRa.Models.Instruments;
using BelraRa.Modules;
using BelraRa.Modules.ApplicationStatus.ViewModels;
using BelraRa.Modules.Configuration.ViewModels;
using BelraRa.Modules.Display.ViewModels;
using BelraRa.Modules.Display.ViewModels.CtsC2;
using BelraRa.Modules.Navigation;
using BelraRa.Modules.Sequence.ViewModels;
using System.Threading.Tasks;
using Belrador.Common.Modules.StepStatus.Models;
using Prism.Events;
using Belrador.MVVM.ViewModels.Base;
using BelraRa.Data.Support.Database;
using System.Threading;
using System.Collections.ObjectModel;
using Belrador.Common.Modules.Sequence.Enums;
using BelraRa.Properties;

using Belrador.Instruments.AutoSamplers.E7650.ViewModels;
using Belrador.Instruments.AutoSamplers.Rotary.Enums;

namespace BelraRa
{
    public class InstrumentViewModel : BelradorViewModelBase, IDisposable
    {
        #region Private Fields

        /// <summary>
        /// Auto-reset handle that the splash thread sets once the splash window is shown; each Set
        /// releases one waiter and then resets itself.
        /// </summary>
        static readonly EventWaitHandle _IsSplashInitialized = new EventWaitHandle(false, EventResetMode.AutoReset);
        /// <summary>
        /// Set only in Initialize's catch block; the constructor reads it to decide whether the
        /// splash stays open or closes.
        /// </summary>
        bool _IsStartUpError;
        SequenceViewModel _SequenceViewModel;
        Instrument _Instrument;

        #endregion Private Fields

        #region Public Constructors

        /// <summary>
        /// Each instance creates its own Prism event aggregator, and every child view model built
        /// in Initialize is given this same aggregator.
        /// </summary>
        public InstrumentViewModel() : base(new Prism.Events.EventAggregator())
        {
            // In the designer neither the splash thread nor any startup work runs, so every
            // property stays null.
            if (IsDesignTime)
            {
                return;
            }

            StartSplashScreen();
            // Waits at most 10,000 ms for the splash to signal it is shown, and startup continues
            // even on timeout. The handle is disposed right after, so it serves this single wait.
            SplashScreenHelper.IsSplashScreenShown?.WaitOne(10000);
            SplashScreenHelper.IsSplashScreenShown?.Dispose();

            Initialize();

            // On failure the splash stays open with its window controls shown, still displaying
            // the start up error message set in the catch block.
            if (_IsStartUpError)
            {
                SplashScreenHelper.ShowWindowControls();
            }
            else
            {
                SplashScreenHelper.Close();
            }
        }

        #endregion Public Constructors

        #region Public Properties

        public ApplicationStatusViewModel ApplicationStatusViewModel { get; private set; }

        public LeftNavBarViewModel LeftNavBarViewModel { get; private set; }

        public MasterLogoViewModel MasterLogoViewModel { get; private set; }

        public TabControlViewModel TabControlViewModel { get; private set; }


        /// <summary>
        /// Read on every access from the user-scoped setting, which defaults to False.
        /// </summary>
        public bool IsTestMode { get => Settings.Default.IsTestMode; }


        public TopNavBarViewModel TopNavBarViewModel { get; private set; }

        public WhiteBackgroundViewModel WhiteBackgroundViewModel { get; private set; }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Order matters: folders are made before files and the database are written, configuration
        /// is loaded before the autosampler positions built from it, and the instrument exists
        /// before navigation is built around it. Any exception stops the remaining steps, so
        /// properties assigned after the failing step stay null.
        /// </summary>
        public void Initialize()
        {
            try
            {
                SplashScreenHelper.ShowStartUpStatus("Creating Directories...");
                Paths.Current.CreateDirectories();

                SplashScreenHelper.ShowStartUpStatus("Creating Files...");
                Files.Current.InstallUnicards();
                Files.Current.InstallFiles();
                              
                MasterLogoViewModel = new MasterLogoViewModel(EventAggregator);

                SplashScreenHelper.ShowStartUpStatus("Checking Database Files...");
                FileSupport.CreateNewDatabase(Paths.Current.Database, "BelraRaSQL2019.db");
                ApplicationStatusViewModel = new ApplicationStatusViewModel(EventAggregator);

                var configurationViewModel = new ConfigurationViewModel(EventAggregator);
                configurationViewModel.LoadDefaultFile();

                // Built from the configuration model loaded just above, so it must follow
                // LoadDefaultFile.
                FixedPositionsViewModel autosamplerPositionsViewModel = new FixedPositionsViewModel(EventAggregator,
                    new ConfigurationSub(EventAggregator, configurationViewModel.ShallowCloneOfUnderLyingModel()));

                autosamplerPositionsViewModel.LoadDefaultFile();

                _Instrument = new Instrument(EventAggregator, 
                                                  configurationViewModel, 
                                                  autosamplerPositionsViewModel);

                I7200StartupParameters startupParameters = StartupParametersFactory.Create(EventAggregator, 
                                                                                           configurationViewModel,
                                                                                           false);

                SplashScreenHelper.ShowStartUpStatus("Building Navigation...");
                NavigationBuilder navigationBuilder = new NavigationBuilder(EventAggregator,
                                                                            _Instrument,
                                                                            new Core(EventAggregator,
                                                                                     _Instrument,
                                                                                     startupParameters),
                                                                            autosamplerPositionsViewModel);
                // The builder's view models are read only after Build has run.
                navigationBuilder.Build();
                LeftNavBarViewModel = navigationBuilder.LeftNavBarViewModel;
                TopNavBarViewModel = navigationBuilder.TopNavBarViewModel;
                TabControlViewModel = navigationBuilder.TabControlViewModel;
                _SequenceViewModel = navigationBuilder.SequenceViewModel;

                WhiteBackgroundViewModel = new WhiteBackgroundViewModel(EventAggregator);

                // The step lists are published now, and one second later a continuation publishes
                // step "0" as the current step.
                LoadStepStatusPreview(configurationViewModel.ShallowCloneOfUnderLyingModel());
                Task.Delay(TimeSpan.FromSeconds(1)).ContinueWith((_) => SetIdleStepLineActive()); 

                SplashScreenHelper.ShowStartUpStatus("Loading Main Window...");
            }
            catch (Exception ex)
            {
                _IsStartUpError = true;
                // The message goes to the splash, which stays open because _IsStartUpError is now
                // true; the exception is also written to the log folder and the debug output.
                SplashScreenHelper.ShowStartUpStatus(string.Format("Start up Error: {0}", ex.Message));
                DebugLog.WriteToLog(Paths.Current.Logs, ex, "");
                Debug.WriteLine(ex.Message);
                Debug.WriteLine(ex.StackTrace);
            }
        }

        /// <summary>
        /// Publishes a StepChangedEvent for step id "0"; the null-conditional skips publishing when
        /// no aggregator is available.
        /// </summary>
        private void SetIdleStepLineActive()
        {
            IEventAggregator ev = EventAggregator;
            ev?.GetEvent<StepChangedEvent>().Publish(new StepChangedEventArgs("0"));
        }

        /// <summary>
        /// Called by the main window after the user confirms exit; it relies on Initialize having
        /// created the instrument.
        /// </summary>
        internal void OnClosing()
        {
            _Instrument.ShutDown();
        }

        /// <summary>
        /// Called by the main window when the user chooses to save the sequence table on exit.
        /// </summary>
        internal void BackupSequenceTable()
        {
            _SequenceViewModel.SaveToSelectedFilePath();
        }

        /// <summary>
        /// Publishes the factory's step lists by index: index 0 every time, index 1 only when the
        /// dictionary holds more than one entry. Two entries give two StepItemsAddedEvent
        /// publications with indices 0 and 1. If key 0 is missing, the indexer throws and
        /// Initialize's catch turns it into a startup error.
        /// </summary>
        private void LoadStepStatusPreview(Modules.Configuration.Models.IConfigurationModel configuration)
        {
            ReadOnlyDictionary<int, IEnumerable<StepItem>> lstSteps = E7200StepItemsFactory.Create(configuration.E7200Value);
           
            EventAggregator.GetEvent<StepItemsAddedEvent>().Publish(new StepItemsAddedEventArgs(lstSteps[0], 0));
            if (lstSteps.Count > 1)
            {
                EventAggregator.GetEvent<StepItemsAddedEvent>().Publish(new StepItemsAddedEventArgs(lstSteps[1], 1));
            }

        }

        void StartSplashScreen()
        {
            Version asmVersion = Assembly.GetEntryAssembly().GetName().Version;
            string splashScreenTitle = $"Belrador 7200 CTS - {asmVersion}";

            Thread backgroundThread = new Thread(() =>
            {
                // Installs a dispatcher context for this thread so work posted to the splash runs
                // on it.
                System.Threading.SynchronizationContext.SetSynchronizationContext(
                                new DispatcherSynchronizationContext(Dispatcher.CurrentDispatcher));

                SplashScreenHelper.SplashScreen = new SplashScreenView();
                // Closed event handler is the only place that you can safely call the BeginInvokeShutdown method on the current Dispatcher.
                SplashScreenHelper.SplashScreen.Closed += (s, e) => Dispatcher.CurrentDispatcher?.BeginInvokeShutdown(DispatcherPriority.Background);
                SplashScreenHelper.Show(splashScreenTitle, false);

                _IsSplashInitialized.Set();
                // Pumps messages until the Closed handler's BeginInvokeShutdown ends the loop and
                // lets the thread finish.
                System.Windows.Threading.Dispatcher.Run();
            });

            backgroundThread.SetApartmentState(ApartmentState.STA);
            // As a background thread it does not keep the process alive if the splash loop is
            // still running at exit.
            backgroundThread.IsBackground = true;
            backgroundThread.Start();
        }

        ~InstrumentViewModel()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        bool _Disposed;
        protected virtual void Dispose(bool disposing)
        {
            if (_Disposed)
                return;

            if (disposing)
            {
            }
            _Disposed = true;
        }

        #endregion Public Methods
    }
}
