using System;
using Belrador.Instruments.AutoSamplers.Rotary.Events;
using Belrador.MVVM.ViewModels.Base;
using Prism.Events;

namespace Belrador.Instruments.AutoSamplers.Rotary.ViewModels.Position.Base
{
    /// <summary>
    /// Shows where the rotary valve of the autosampler on one board stands.
    /// </summary>
    public abstract class PositionViewModelBase : BelradorViewModelBase, IDisposable
    {
        private int _Position;
        private SubscriptionToken _Token;
        private bool _Disposed;

        protected PositionViewModelBase(IEventAggregator eventAggregator, byte boardNumber) : base(eventAggregator)
        {
            BoardNumber = boardNumber;
            _Token = EventAggregator?.GetEvent<RotaryPositionChangedEvent>()
                .Subscribe(OnPositionChanged, ThreadOption.PublisherThread, false, args => args.Filter == boardNumber);
        }

        public byte BoardNumber { get; }

        /// <summary>
        /// The number of ports of the valve.
        /// </summary>
        public abstract int PositionCount { get; }

        /// <summary>
        /// The port the valve stands at; 0 until it has reported.
        /// </summary>
        public int Position
        {
            get => _Position;
            private set => SetProperty(ref _Position, value);
        }

        private void OnPositionChanged(RotaryPositionChangedEventArgs args)
        {
            Position = args.Value;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (_Disposed) return;
            if (disposing && _Token != null) EventAggregator?.GetEvent<RotaryPositionChangedEvent>().Unsubscribe(_Token);
            _Disposed = true;
        }
    }
}
