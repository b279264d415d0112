/*
 * Sends reservoir flow rate and total volume values out as events on the event aggregator, where
 * ReservoirDataSubscriber picks them up. It also exposes the instrument's pressure sensors and
 * valves. ResetController publishes 0.0 on both events, so every listener drops back to zero. When
 * no aggregator is set, the null-conditional calls skip publishing without error.
 */
using BelraRa.Infrastructure.Events;
using BelraRa.Models.Instruments;
using Prism.Events;
using Belrador.MVVM.Models.Base;

namespace BelraRa.Modules.ReservoirData
{
    internal class ReservoirDataController : EventAggregatorBindableBase
    {
        #region Private Members

        readonly Instrument _Instrument;

        #endregion Private Members

        #region Internal Properties

        /// <summary>
        /// Reads through to the instrument passed to the constructor on every access.
        /// </summary>
        internal Infrastructure.Models.PressureSensors PressureSensors { get => _Instrument.PressureSensors; }

        internal Infrastructure.Models.Valves Valves { get => _Instrument.Valves; }

        #endregion Internal Properties

        #region Events
        /// <summary>
        /// The value is passed through unchanged as the event payload.
        /// </summary>
        internal void PublishAverageFlowRate(double value)
        {
            EventAggregator?.GetEvent<ReservoirFlowRateChangedEvent>().Publish(new ReservoirFlowRateChangedEventArgs(
                value));
        }

        internal void PublishTotalVolume(double value)
        {
            EventAggregator?.GetEvent<ReservoirVolumeChangedEvent>().Publish(new ReservoirVolumeChangedEventArgs(
                value));
        }
        #endregion Events

        #region Constructor

        internal ReservoirDataController(IEventAggregator eventAggregator, Instrument instrument) : base(eventAggregator)
        {
            _Instrument = instrument;
        }

        #endregion Constructors
        internal void ResetController()
        {
            EventAggregator?.GetEvent<ReservoirFlowRateChangedEvent>().Publish(new ReservoirFlowRateChangedEventArgs
            (0.0));
            EventAggregator?.GetEvent<ReservoirVolumeChangedEvent>().Publish(new ReservoirVolumeChangedEventArgs
            (0.0));
        }
    }
}
