using BelraRa.Models.Instruments;
using Prism.Events;
using System.ComponentModel;

namespace BelraRa.Modules.Diagnostics.ViewModels.E7032D
{
    /// <summary>
    /// Diagnostics panel of the 7032D heated zones; the zone readings come from an event-driven
    /// temperature zones view model.
    /// </summary>
    public class E7032DDiagnosticsTemperatureZonesViewModel : E7032DDiagnosticsComponentViewModelBase
    {
        #region Fields

        private bool _Disposed;

        #endregion

        #region Constructors

        public E7032DDiagnosticsTemperatureZonesViewModel()
        {
            if (IsDesignTime)
            {
                return;
            }
        }

        internal E7032DDiagnosticsTemperatureZonesViewModel(IEventAggregator eventAggregator, Instrument instrument)
            : base(eventAggregator, instrument)
        {
            if (IsDesignTime)
                return;

            TemperatureZones = new E7032DTemperatureZonesViewModel(EventAggregator);
            TemperatureZones.PropertyChanged += TemperatureZones_PropertyChanged;
        }

        #endregion

        #region Properties

        public E7032DTemperatureZonesViewModel TemperatureZones { get; private set; }

        #endregion

        #region Methods

        /// <summary>
        /// A change of any zone is forwarded as a change of the whole TemperatureZones property, so
        /// the view rebinds every zone.
        /// </summary>
        private void TemperatureZones_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            RaisePropertyChanged(nameof(TemperatureZones));
        }

        protected override void Dispose(bool disposing)
        {
            if (_Disposed)
                return;

            if (disposing && TemperatureZones != null)
            {
                TemperatureZones.PropertyChanged -= TemperatureZones_PropertyChanged;
                TemperatureZones.Dispose();
            }

            _Disposed = true;

            base.Dispose(disposing);
        }

        #endregion
    }
}
