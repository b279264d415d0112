/*
 * Parent view model for the 7200 diagnostics screen. It builds the rotary-valve, heater, valve and
 * misc child view models, a configuration wrapper and a link-activity LED view model, and passes
 * every runtime child the same event aggregator and instrument. Dispose tears down the
 * configuration wrapper and the four child view models only once.
 */
using System;
using System.Windows.Threading;
using BelraRa.Models.Instruments;
using BelraRa.Modules.Configuration.Models;
using BelraRa.Modules.Display.ViewModels;
using Prism.Events;
using Belrador.Common.Modules.Navigation.LeftNavBar.ViewModels;
using BelraRa.Modules.Configuration.ViewModels;
using BelraRa.Infrastructure.Events;

namespace BelraRa.Modules.Diagnostics.ViewModels.E7200
{
    public class E7200DiagnosticsViewModel
        : LeftNavViewToggleViewModelBase
    {
        #region Fields

        private readonly Instrument _Instrument;
        /// <summary>
        /// Guards Dispose so the children are disposed only on the first call.
        /// </summary>
        private bool _Disposed;

        #endregion

        #region Constructors

        /// <summary>
        /// Designer path: builds the design-time children, but Configuration stays null.
        /// </summary>
        public E7200DiagnosticsViewModel()
        {
            InitializeForDesignTime();
            if (IsDesignTime)
            {
            }
        }

        internal E7200DiagnosticsViewModel(IEventAggregator eventAggregator, Instrument instrument, IConfigurationModel configuration)
            : base(eventAggregator)
        {
            // In the designer the runtime constructor stops here, leaving every child property
            // null.
            if (IsDesignTime) return;
            _Instrument = instrument ?? throw new ArgumentNullException("Instrument is null");
            Initialize(configuration);
        }

        #endregion

        #region Public Properties

        public ConfigurationSub Configuration { get; private set; }

        public LinkActiveViewModel LinkActiveLEDViewModel { get; private set; }

        public E7200DiagnosticsHeatersViewModel E7200DiagnosticsHeatersViewModel { get; private set; }
        public E7200DiagnosticsMiscViewModel E7200DiagnosticsMiscViewModel { get; private set; }

        public E7200DiagnosticsRotaryValvesViewModel E7200DiagnosticsRotaryValvesViewModel { get; private set; }

        public E7200DiagnosticsValvesViewModel E7200DiagnosticsValvesView { get; private set; }

        #endregion

        #region Private Functions

        /// <summary>
        /// The rotary-valve child receives the raw configuration and builds its own
        /// ConfigurationSub, separate from the Configuration wrapper created here.
        /// </summary>
        private void Initialize(IConfigurationModel configuration)
        {
            E7200DiagnosticsRotaryValvesViewModel = new E7200DiagnosticsRotaryValvesViewModel(EventAggregator, _Instrument, configuration);
            E7200DiagnosticsHeatersViewModel = new E7200DiagnosticsHeatersViewModel(EventAggregator, _Instrument);
            E7200DiagnosticsValvesView = new E7200DiagnosticsValvesViewModel(EventAggregator, _Instrument);
            E7200DiagnosticsMiscViewModel = new E7200DiagnosticsMiscViewModel(EventAggregator, _Instrument);
            Configuration = new ConfigurationSub(EventAggregator, configuration);
            LinkActiveLEDViewModel = new LinkActiveViewModel(EventAggregator);
        }

        private void InitializeForDesignTime()
        {
            E7200DiagnosticsRotaryValvesViewModel = new E7200DiagnosticsRotaryValvesViewModel();
            E7200DiagnosticsHeatersViewModel = new E7200DiagnosticsHeatersViewModel();
            E7200DiagnosticsValvesView = new E7200DiagnosticsValvesViewModel();
            E7200DiagnosticsMiscViewModel = new E7200DiagnosticsMiscViewModel();
            LinkActiveLEDViewModel = new LinkActiveViewModel();
        }

        /// <summary>
        /// The null-conditional calls allow for children that were never built, such as
        /// Configuration after the designer path. base.Dispose runs on every call, even after the
        /// first.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!_Disposed)
            {
                if (disposing)
                {
                    Configuration?.Dispose();
                    E7200DiagnosticsHeatersViewModel?.Dispose();
                    E7200DiagnosticsMiscViewModel?.Dispose();
                    E7200DiagnosticsRotaryValvesViewModel?.Dispose();
                    E7200DiagnosticsValvesView?.Dispose();
                }

                _Disposed = true;
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
