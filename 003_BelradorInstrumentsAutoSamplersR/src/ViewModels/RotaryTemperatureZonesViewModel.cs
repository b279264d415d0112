/*
 * Holds the latest temperature of three zones for one board, filled only from
 * RotaryTemperatureZoneChangedEvent. The subscription filters on BoardNumber. OnTemperatureZone
 * routes each value to the property named by the event, raising change notification through
 * SetProperty. Dispose unsubscribes through the saved token.
 */
using System;
using Belrador.Instruments.AutoSamplers.Rotary.Events;
using Belrador.MVVM.ViewModels.Base;
using Prism.Events;

namespace Belrador.Instruments.AutoSamplers.Rotary.ViewModels
{
    /// <summary>
    /// The temperatures of the rotary valve, transfer line and sample zones of the autosampler
    /// on one board.
    /// </summary>
    public class RotaryTemperatureZonesViewModel : BelradorViewModelBase, IDisposable
    {
        private double _RotaryValve;
        private double _TransferLine;
        private double _Sample;
        private readonly SubscriptionToken _Token;
        private bool _Disposed;

        public RotaryTemperatureZonesViewModel(IEventAggregator eventAggregator, int boardNumber) : base(eventAggregator)
        {
            // In the default unchecked context this cast wraps values above 255, so board 256
            // becomes 0 and the filter then matches board 0.
            BoardNumber = (byte)boardNumber;
            // Prism runs the handler on the publisher's thread and, with false, holds the
            // subscriber only weakly. The filter drops events whose Filter is another board. A
            // null aggregator leaves _Token null.
            _Token = EventAggregator?.GetEvent<RotaryTemperatureZoneChangedEvent>()
                .Subscribe(OnTemperatureZone, ThreadOption.PublisherThread, false, args => args.Filter == BoardNumber);
        }

        public byte BoardNumber { get; }

        public double RotaryValve
        {
            get => _RotaryValve;
            private set => SetProperty(ref _RotaryValve, value);
        }

        public double TransferLine
        {
            get => _TransferLine;
            private set => SetProperty(ref _TransferLine, value);
        }

        public double Sample
        {
            get => _Sample;
            private set => SetProperty(ref _Sample, value);
        }

        private void OnTemperatureZone(RotaryTemperatureZoneChangedEventArgs args)
        {
            // Any PropertyName other than the three handled here is ignored, leaving all values
            // unchanged.
            switch (args.PropertyName)
            {
                case nameof(RotaryValve): RotaryValve = args.Value; break;
                case nameof(TransferLine): TransferLine = args.Value; break;
                case nameof(Sample): Sample = args.Value; break;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (_Disposed) return;
            // Only the managed path unsubscribes, and the null check covers the case where no
            // subscription was made.
            if (disposing && _Token != null) EventAggregator?.GetEvent<RotaryTemperatureZoneChangedEvent>().Unsubscribe(_Token);
            _Disposed = true;
        }
    }
}
