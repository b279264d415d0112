/*
 * Mirrors the latest FlowChangedEvent into bindable properties. OnFlowChanged copies each
 * published reading field by field, and each setter raises a change only when the value differs.
 * The setters are private, so the event is the only source of values. Dispose unsubscribes and
 * drops the aggregator; the designer constructor subscribes to nothing and leaves every reading at
 * zero or false.
 */
using System;
using Belrador.Common.Modules.FlowControl.Events;
using Belrador.Common.Modules.FlowControl.Interfaces;
using Prism.Events;
using Prism.Mvvm;

namespace Belrador.Common.Modules.FlowControl.ViewModel
{
    /// <summary>
    /// Shows the readings of the flow controller as they are published.
    /// </summary>
    public abstract class FlowRateViewModelBase : BindableBase, IFlowRateViewModel, IDisposable
    {
        #region Fields
        private IEventAggregator _EventAggregator;
        private byte _DAC;
        private double _FlowRate;
        private double _FlowRateSetpoint;
        private bool _IsFlowing;
        private double _Volume;
        private double _VolumeSetpoint;
        private bool _Disposed;
        #endregion

        #region Constructors
        /// <summary>
        /// For the designer: shows nothing.
        /// </summary>
        protected FlowRateViewModelBase()
        {
        }

        protected FlowRateViewModelBase(IEventAggregator eventAggregator)
        {
            _EventAggregator = eventAggregator;
            // Handled on the UI thread, so the property setters run there.
            _EventAggregator?.GetEvent<FlowChangedEvent>().Subscribe(OnFlowChanged, ThreadOption.UIThread);
        }
        #endregion

        #region Properties
        public byte DAC
        {
            get { return _DAC; }
            private set
            {
                // DACPercentage is computed from DAC, so its change is raised only when DAC
                // actually changes. For example, DAC 128 gives round(50.2) = 50 and 255 gives 100.
                if (SetProperty(ref _DAC, value))
                    RaisePropertyChanged(nameof(DACPercentage));
            }
        }

        /// <summary>
        /// The DAC as a share of its full scale, 255.
        /// </summary>
        public int DACPercentage => (int)Math.Round(DAC * 100.0 / byte.MaxValue);

        public double FlowRate
        {
            get { return _FlowRate; }
            private set { SetProperty(ref _FlowRate, value); }
        }

        public double FlowRateSetpoint
        {
            get { return _FlowRateSetpoint; }
            private set { SetProperty(ref _FlowRateSetpoint, value); }
        }

        public bool IsFlowing
        {
            get { return _IsFlowing; }
            private set { SetProperty(ref _IsFlowing, value); }
        }

        public double Volume
        {
            get { return _Volume; }
            private set { SetProperty(ref _Volume, value); }
        }

        public double VolumeSetpoint
        {
            get { return _VolumeSetpoint; }
            private set { SetProperty(ref _VolumeSetpoint, value); }
        }
        #endregion

        #region Methods
        private void OnFlowChanged(FlowChangedEventArgs e)
        {
            // Each assignment raises its own change only if the value differs. DAC comes last, so
            // DACPercentage is raised after the other readings.
            IsFlowing = e.IsFlowing;
            FlowRate = e.FlowRate;
            FlowRateSetpoint = e.FlowRateSetpoint;
            Volume = e.Volume;
            VolumeSetpoint = e.VolumeSetpoint;
            DAC = e.DAC;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (_Disposed)
                return;

            // Only Dispose(true) unsubscribes. The aggregator reference is cleared either way, and
            // later calls return at once.
            if (disposing)
                _EventAggregator?.GetEvent<FlowChangedEvent>().Unsubscribe(OnFlowChanged);
            _EventAggregator = null;
            _Disposed = true;
        }
        #endregion
    }
}
