/*
 * Top-level 7032D diagnostics view model shown through the left navigation. It creates the LEDs,
 * position, temperature-zone and valves panels from the same event aggregator and Instrument, and
 * disposes all four when it is disposed. At design time it builds the parameterless versions
 * instead, so the designer has objects to bind to.
 */
using Belrador.Common.Modules.Navigation.LeftNavBar.ViewModels;
using BelraRa.Models.Instruments;
using Prism.Events;

namespace BelraRa.Modules.Diagnostics.ViewModels.E7032D
{
    public class E7032DDiagnosticsViewModel : LeftNavViewToggleViewModelBase
    {
        #region Fields

        private readonly Instrument _Instrument;

        private bool _Disposed;

        #endregion

        #region Constructors

        public E7032DDiagnosticsViewModel()
        {
            InitializeForDesignTime();
        }

        internal E7032DDiagnosticsViewModel(IEventAggregator eventAggregator, Instrument instrument)
            : base(eventAggregator)
        {
            // When the design-time check passes here, Initialize is skipped and all four panel
            // properties stay null.
            if (IsDesignTime)
                return;

            _Instrument = instrument;

            Initialize();
        }

        #endregion

        #region Properties

        public E7032DDiagnosticsPositionViewModel Position { get; private set; }

        public E7032DDiagnosticsLEDsViewModel LEDs { get; private set; }

        public E7032DDiagnosticsTemperatureZonesViewModel DiagnosticsTemperatureZones { get; private set; }

        public E7032DDiagnosticsValvesViewModel DiagnosticsValves { get; private set; }

        #endregion

        /// <summary>
        /// Every panel gets the same Instrument; the position and valves panels each read its 7032D
        /// instrument from it.
        /// </summary>
        private void Initialize()
        {
            LEDs = new E7032DDiagnosticsLEDsViewModel(EventAggregator, _Instrument);
            Position = new E7032DDiagnosticsPositionViewModel(EventAggregator, _Instrument);
            DiagnosticsTemperatureZones = new E7032DDiagnosticsTemperatureZonesViewModel(EventAggregator, _Instrument);
            DiagnosticsValves = new E7032DDiagnosticsValvesViewModel(EventAggregator, _Instrument);
        }

        private void InitializeForDesignTime()
        {
            LEDs = new E7032DDiagnosticsLEDsViewModel();
            Position = new E7032DDiagnosticsPositionViewModel();
            DiagnosticsTemperatureZones = new E7032DDiagnosticsTemperatureZonesViewModel();
            DiagnosticsValves = new E7032DDiagnosticsValvesViewModel();
        }

        protected override void Dispose(bool disposing)
        {
            // The guard stops the panels from being disposed twice, but the base Dispose runs on
            // every call, whatever the flag.
            if (!_Disposed)
            {
                if (disposing)
                {
                    // Dispose of managed resources.
                    LEDs?.Dispose();
                    Position?.Dispose();
                    DiagnosticsTemperatureZones?.Dispose();
                    DiagnosticsValves?.Dispose();
                }

                _Disposed = true;
            }

            base.Dispose(disposing);
        }
    }
}
