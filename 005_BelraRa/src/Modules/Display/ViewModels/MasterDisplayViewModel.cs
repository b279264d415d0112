/*
 * Builds the display view model and the three CTS display view models around one ConfigurationSub
 * made from the given configuration model. Initialize creates that ConfigurationSub first and then
 * DisplayViewModel. It passes that instance, with the same ConfigurationSub, to the three CTS view
 * models. The parameterless constructor calls InitializeForDesignTime instead, which uses each
 * child's parameterless constructor. Dispose disposes the four children and the master diagnostics
 * view model.
 */
using Belrador.MVVM.ViewModels.Base;
using BelraRa.Models.Instruments;
using BelraRa.Modules.Configuration.Models;
using BelraRa.Modules.Diagnostics.ViewModels;
using Prism.Events;
using System;
using BelraRa.Modules.Configuration.ViewModels;

namespace BelraRa.Modules.Display.ViewModels
{
    public sealed class MasterDisplayViewModel : BelradorViewModelBase, IDisposable
    {
        private readonly Instrument _Instrument;
        private readonly IConfigurationModel _Configuration;
        private readonly MasterDiagnosticsViewModel _MasterDiagnosticsViewModel;

        #region Constructors

        public MasterDisplayViewModel()
            : base(null)
        {
            // Runs regardless of IsDesignTime, so any use of this constructor builds design-time
            // children.
            InitializeForDesignTime();
        }

        internal MasterDisplayViewModel(IEventAggregator eventAggregator, Instrument instrument, IConfigurationModel configuration, MasterDiagnosticsViewModel diagnosticsViewModels)
            : base(eventAggregator)
        {
            // In the designer nothing is stored or created, so every property stays null.
            if (IsDesignTime)
                return;

            _Instrument = instrument;
            _Configuration = configuration;
            _MasterDiagnosticsViewModel = diagnosticsViewModels;

            Initialize();
        }

        #endregion Constructors

        #region Properties

        public BelraRa.Modules.Display.ViewModels.CtsC2.CtsC117DisplayViewModel CtsC117DisplayViewModel { get; private set; }
        public BelraRa.Modules.Display.ViewModels.CtsC2.CtsC2DisplayViewModel CtsC2DisplayViewModel { get; private set; }
        public CtsDisplayViewModel CtsDisplayViewModel { get; private set; }
        public DisplayViewModel DisplayViewModel { get; private set; }

        #endregion Properties

        #region Methods

        private void Initialize()
        {
            // The three CTS view models subscribe to this one object directly. DisplayViewModel
            // receives it as its IConfigurationModel and wraps it in its own ConfigurationSub.
            var configViewModel = new ConfigurationSub(EventAggregator, _Configuration);

            // DisplayViewModel must exist before the CTS view models, because each of them takes
            // it as a constructor argument.
            DisplayViewModel = new DisplayViewModel(EventAggregator, _Instrument, configViewModel, _MasterDiagnosticsViewModel);
            CtsDisplayViewModel = new CtsDisplayViewModel(EventAggregator, DisplayViewModel, configViewModel);
            CtsC2DisplayViewModel = new BelraRa.Modules.Display.ViewModels.CtsC2.CtsC2DisplayViewModel(EventAggregator, DisplayViewModel, configViewModel);
            CtsC117DisplayViewModel = new BelraRa.Modules.Display.ViewModels.CtsC2.CtsC117DisplayViewModel(EventAggregator, DisplayViewModel, configViewModel);
        }

        private void InitializeForDesignTime()
        {
            DisplayViewModel = new DisplayViewModel();
            CtsDisplayViewModel = new CtsDisplayViewModel();
            CtsC2DisplayViewModel = new BelraRa.Modules.Display.ViewModels.CtsC2.CtsC2DisplayViewModel();
            CtsC117DisplayViewModel = new BelraRa.Modules.Display.ViewModels.CtsC2.CtsC117DisplayViewModel();
        }

        #endregion Methods

        #region Disposing

        private bool _Disposed;

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            // The first call disposes the children; after that, _Disposed makes later calls do
            // nothing.
            if (!_Disposed)
            {
                if (disposing)
                {
                    DisplayViewModel?.Dispose();
                    CtsDisplayViewModel?.Dispose();
                    CtsC2DisplayViewModel?.Dispose();
                    _MasterDiagnosticsViewModel?.Dispose();
                    CtsC117DisplayViewModel?.Dispose();
                }
                _Disposed = true;
            }
        }

        #endregion Disposing
    }
}
