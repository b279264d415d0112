/*
 * Exposes the reservoir's average flow rate and total volume to the view by reading them from a
 * ReservoirDataSubscriber that it creates and owns. It relays the subscriber's PropertyChanged
 * under the same property name, so a binding to AverageFlowRate or TotalVolume here refreshes
 * whenever a new value arrives from the event aggregator. Dispose detaches that relay and then
 * disposes the subscriber, which ends its event subscriptions.
 */
using Prism.Events;
using Prism.Mvvm;
using Belrador.MVVM.ViewModels.Base;
using System;
using System.ComponentModel.DataAnnotations;

namespace BelraRa.Modules.ReservoirData
{
    public class ReservoirDataViewModel : BelradorViewModelBase, IReservoirData, IDisposable
    {
        #region Private Members

        private ReservoirDataSubscriber ReservoirDataSub;

        #endregion Private Members

        #region Constructors

        /// <summary>
        /// Creates no subscriber; the reservoir values are backed only when the constructor taking
        /// an event aggregator is used.
        /// </summary>
        public ReservoirDataViewModel()
        {
            if (IsDesignTime)
            {
                return;
            }
        }

        internal ReservoirDataViewModel(IEventAggregator eventAggregator) : base(eventAggregator)
        {
            if (IsDesignTime)
            {
                return;
            }
            Initialize();
        }

        #endregion Constructors
        #region Public Properties

        public double AverageFlowRate => ReservoirDataSub.AverageFlowRate; 

        public double TotalVolume => ReservoirDataSub.TotalVolume;

        #endregion Public Properties


        #region Private Methods
        /// <summary>
        /// The subscriber must exist before the relay is attached, which is why it is created
        /// first.
        /// </summary>
        void Initialize()
        {
            ReservoirDataSub = new ReservoirDataSubscriber(EventAggregator);
            SubscribeToEvents();
        }

        private void SubscribeToEvents()
        {
            if (ReservoirDataSub != null)
                ReservoirDataSub.PropertyChanged += ReservoirDataSub_PropertyChanged;
        }

        private void UnsubscribeFromEvents()
        {
            if (ReservoirDataSub != null)
                ReservoirDataSub.PropertyChanged -= ReservoirDataSub_PropertyChanged;
        }


        /// <summary>
        /// Forwarding e.PropertyName works because this class's properties carry the same names as
        /// the subscriber's.
        /// </summary>
        private void ReservoirDataSub_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            RaisePropertyChanged(e.PropertyName);
        }
        #endregion

        #region IDisposable
        #region Private Members

        private bool _Disposed;

        #endregion Private Members

        #region IDisposable Impl

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            if (!_Disposed)
            {
                if (disposing)
                {
                    UnsubscribeFromEvents();
                    ReservoirDataSub?.Dispose();
                }
                _Disposed = true;
            }
        }


        #endregion IDisposable Impl

        #endregion IDisposable
    }
}
