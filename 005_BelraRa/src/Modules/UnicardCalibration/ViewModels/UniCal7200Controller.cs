/*
 * Keeps the 7200 instrument's temperature zones and pressure sensors in name-keyed lookups and
 * mirrors zero and gain setpoint-changed events into their setpoints. The constructor has the
 * instrument load its zero/gain setpoints, then builds the lookups and subscribes to the two
 * setpoint events. The view model calls the sync methods to copy these setpoints into its own
 * items, and later calls apply or save to push them to the instrument. Dispose unsubscribes from
 * the event aggregator.
 */
using System;
using System.Collections.Generic;
using Belrador.MVVM.Models.Base;
using Belrador.SL2.Interfaces;
using Belrador.SL2.Models;
using Belrador.SL2.Models.Base;
using Belrador.SLX.Events;
using BelraRa.Models.Instruments;
using BelraRa.Modules.Configuration.Models;
using Prism.Events;
using BelraRa.Infrastructure.Extensions;

namespace BelraRa.Modules.UnicardCalibration.ViewModels
{
    internal class UniCal7200Controller : EventAggregatorBindableBase, IDisposable
    {
        #region - Data Members -

        /// <summary>
        /// Source of the 7200 temperature zones and pressure sensors; the same instance is read by
        /// every method here.
        /// </summary>
        private readonly Instrument _Instrument;
        /// <summary>
        /// Pressure sensors keyed by Name; all sensors are included.
        /// </summary>
        private Dictionary<string, ICalibration<double>> _PressureSensorsByName;
        /// <summary>
        /// Non-virtual temperature zones keyed by Name; event callbacks and the zone sync method
        /// look items up here.
        /// </summary>
        private Dictionary<string, ITemperatureZone<double>> _TemperatureZonesByName;
        /// <summary>
        /// Makes a second Dispose call a no-op.
        /// </summary>
        private bool _Disposed;


        #endregion

        #region - Ctor/Dctor -

        internal UniCal7200Controller(IEventAggregator eventAggregator, Instrument instrument, IConfigurationModel configuration)
            : base(eventAggregator)
        {
            _Instrument = instrument;
            // Both loads run before Initialize, so the lookups are built, and events handled, only
            // after the setpoints have been loaded.
            _Instrument.Instrument7200.TemperatureZones.LoadAllZeroGainSetpoints();
            _Instrument.Instrument7200.PressureSensors.LoadAllZeroGainSetpoints();

            Initialize();
        }
        #endregion

        // used to determine if Save/Apply are enabled
        internal bool IsCommunicating => _Instrument.Instrument7200.IsCommunicating || Properties.Settings.Default.IsTestMode;

        #region - Methods -

        #region - - Initialization - -

        private void Initialize()
        {
            InitializeDictionaries();
            SubscribeToEvents();
        }

        /// <summary>
        /// Dictionary.Add throws ArgumentException if two components share a Name, so names must be
        /// unique within each group. Each zone must implement IVirtualUnicardComponent for the cast
        /// to succeed.
        /// </summary>
        private void InitializeDictionaries()
        {
            _TemperatureZonesByName = new Dictionary<string, ITemperatureZone<double>>();
            foreach (var iCalibration in _Instrument.Instrument7200.GetTemperatureZones())
            {
                // Virtual zones are left out, so events and syncs naming them find no entry.
                if (((IVirtualUnicardComponent)iCalibration).IsVirtualComponent) continue;
                _TemperatureZonesByName.Add(iCalibration.Name, iCalibration);
            }

            _PressureSensorsByName = new Dictionary<string, ICalibration<double>>();
            foreach (var pressureSensorByName in _Instrument.Instrument7200.PressureSensors.GetPressureSensors())
                _PressureSensorsByName.Add(pressureSensorByName.Name, pressureSensorByName);
        }
        #endregion
        #region - - Subscribe/Unsubscribe - -

        private void SubscribeToEvents()
        {
            // With a null aggregator nothing is subscribed, and the callbacks never run.
            EventAggregator?.GetEvent<GainSetpointChangedEvent>().Subscribe(OnGainChangedCallBack);
            EventAggregator?.GetEvent<ZeroSetpointChangedEvent>().Subscribe(OnZeroChangedCallBack);
        }

        private void UnsubscribeFromEvents()
        {
            EventAggregator?.GetEvent<GainSetpointChangedEvent>().Unsubscribe(OnGainChangedCallBack);
            EventAggregator?.GetEvent<ZeroSetpointChangedEvent>().Unsubscribe(OnZeroChangedCallBack);
        }

        #endregion

        #region - - Event Callbacks - -

        /// <summary>
        /// Matches the event's PropertyName against component names. Zones are checked before
        /// sensors, so a name present in both updates only the zone, and an unknown name is
        /// ignored. Example: PropertyName "A" with Value 1.5 sets zone A's Gain.Setpoint to 1.5 if
        /// A is a zone key.
        /// </summary>
        private void OnGainChangedCallBack(GainSetpointChangedEventArgs e)
        {
            if (_TemperatureZonesByName.ContainsKey(e.PropertyName))
            {
                _TemperatureZonesByName[e.PropertyName].Gain.Setpoint = e.Value;
            }
            else if (_PressureSensorsByName.ContainsKey(e.PropertyName))
            {
                _PressureSensorsByName[e.PropertyName].Gain.Setpoint = e.Value;
            }
        }

        /// <summary>
        /// Same lookup order as the gain callback, but writes Zero.Setpoint.
        /// </summary>
        private void OnZeroChangedCallBack(ZeroSetpointChangedEventArgs e)
        {
            if (_TemperatureZonesByName.ContainsKey(e.PropertyName))
            {
                _TemperatureZonesByName[e.PropertyName].Zero.Setpoint = e.Value;
            }
            else if (_PressureSensorsByName.ContainsKey(e.PropertyName))
            {
                _PressureSensorsByName[e.PropertyName].Zero.Setpoint = e.Value;
            }

        }

        #endregion

        /// <summary>
        /// Zones are applied before pressure sensors.
        /// </summary>
        internal void ApplyCalibraitonData()
        {
            _Instrument.Instrument7200.TemperatureZones.ApplyAllZeroGainSetpoints();
            _Instrument.Instrument7200.PressureSensors.ApplyAllZeroGainSetpoints();
        }

        internal void SaveCalibrationData()
        {
            // Apply runs first, so the saved data includes the latest setpoints.
            ApplyCalibraitonData();
            _Instrument?.Instrument7200?.SaveCalibrationData();
        }


        /// <summary>
        /// For each item, copies the gain and zero setpoints from the same-named controller zone
        /// and applies both. The indexer throws KeyNotFoundException if an item's Name is not a
        /// key, and that includes virtual zones.
        /// </summary>
        internal void SyncTemperatureZonesCalibrationData(IEnumerable<ITemperatureZone<double>> calibrationItems)
        {
            foreach (var temperatureZone in calibrationItems)
            {
                var temperatureZoneByName = _TemperatureZonesByName[temperatureZone.Name];
                temperatureZone.Gain.Setpoint = temperatureZoneByName.Gain.Setpoint;
                temperatureZone.Zero.Setpoint = temperatureZoneByName.Zero.Setpoint;

                temperatureZone.Gain.ApplySetpoint();
                temperatureZone.Zero.ApplySetpoint();
            }
        }




        /// <summary>
        /// Same copy-then-apply step as the zone sync, looked up in the pressure-sensor dictionary.
        /// </summary>
        internal void SyncPressureSensorsCalibrationData(IEnumerable<ICalibration<double>> calibrationItems)
        {
            foreach (var temperatureZone in calibrationItems)
            {
                var pressureSensorByName = _PressureSensorsByName[temperatureZone.Name];
                temperatureZone.Gain.Setpoint = pressureSensorByName.Gain.Setpoint;
                temperatureZone.Zero.Setpoint = pressureSensorByName.Zero.Setpoint;

                temperatureZone.Gain.ApplySetpoint();
                temperatureZone.Zero.ApplySetpoint();
            }
        }
        #endregion

        #region - IDisposable Implementation
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Only the managed path unsubscribes; the flag is set either way, so later calls do
        /// nothing.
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

        #endregion

    }
}
