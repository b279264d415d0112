/*
 * Receives reservoir flow rate and volume events from the event aggregator and keeps the latest
 * value of each in properties that raise PropertyChanged. It subscribes in the constructor and
 * unsubscribes in Dispose, so each instance listens from construction until it is disposed.
 */
using BelraRa.Infrastructure.Events;
using BelraRa.Models.Instruments;
using Prism.Events;
using System;
using Belrador.MVVM.Models.Base;

namespace BelraRa.Modules.ReservoirData
{
    internal class ReservoirDataSubscriber : EventAggregatorBindableBase, IReservoirData, IDisposable
    {
        #region Private Members

        private double _AverageFlowRate;

        private double _TotalVolume;

        #endregion Private Members

        #region Public Properties

        public double AverageFlowRate
        {
            get { return _AverageFlowRate; }
            set { SetProperty(ref _AverageFlowRate, value); }
        }

        public double TotalVolume
        {
            get { return _TotalVolume; }
            set { SetProperty(ref _TotalVolume, value); }
        }

        #endregion Public Properties

        #region Constructors

        internal ReservoirDataSubscriber(IEventAggregator eventAggregator) : base(eventAggregator)
        {
            SubscribeToEvents();
        }

        #endregion Constructors
        #region Private Methods

        /// <summary>
        /// With Prism's default Subscribe overload, the callbacks run on the publishing thread and
        /// the aggregator keeps only a weak reference to them.
        /// </summary>
        private void SubscribeToEvents()
        {
            EventAggregator?.GetEvent<ReservoirFlowRateChangedEvent>().Subscribe(OnFlowRateCallBack);
            EventAggregator?.GetEvent<ReservoirVolumeChangedEvent>().Subscribe(OnVolumeCallBack);
        }

        private void UnsubscribeFromEvents()
        {
            EventAggregator?.GetEvent<ReservoirFlowRateChangedEvent>().Unsubscribe(OnFlowRateCallBack);
            EventAggregator?.GetEvent<ReservoirVolumeChangedEvent>().Unsubscribe(OnVolumeCallBack);
        }

        /// <summary>
        /// SetProperty raises PropertyChanged only when the incoming value differs, so publishing
        /// the same rate twice notifies once.
        /// </summary>
        private void OnFlowRateCallBack(ReservoirFlowRateChangedEventArgs e)
        {
            AverageFlowRate = e.Value;
        }

        private void OnVolumeCallBack(ReservoirVolumeChangedEventArgs e)
        {
            TotalVolume = e.Value;
        }
        #endregion Private Methods

        #region IDisposable
        #region Private Members

        private bool _Disposed;

        #endregion Private Members

        #region IDisposable Impl

        /// <summary>
        /// The _Disposed flag makes a second call do nothing, so the events are unsubscribed
        /// exactly once.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Unsubscribing stops the aggregator from delivering further values to this instance.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!_Disposed)
            {
                if (disposing)
                {
                    UnsubscribeFromEvents();
                }
                _Disposed = true;
            }
        }

        #endregion IDisposable Impl
        #endregion IDisposable
    }
}
