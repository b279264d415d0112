/*
 * Sets up the card-6 controller with Map6. It applies inverted solenoids, no GC-ready contact, the
 * C2F heater, the C2F and C2Trap safeties and three analog inputs used as voltage sensors. The
 * WaterTrap and C2FBlock zones depend on the configuration's IsLegacyHardware flag.
 * ConfigureHardware applies either the legacy or the C2 setup, once at the end of the constructor
 * and again whenever that flag changes.
 */
using Belrador.Common.Enums;
using Belrador.SL2.Controllers;
using Belrador.SL2.Models;
using Belrador.SL2.Models.Components;
using BelraRa.Infrastructure.Directories;
using BelraRa.Modules.Configuration.ViewModels;
using Prism.Events;
using System;
using System.ComponentModel;
namespace BelraRa.Models.Instruments.E7200.Multi
{
    internal sealed class Unicard6 : UnicardController<Map6>
    {
        private const bool ENABLE_SAFETIES = true;
        private const bool ENABLE_VERBOSE_DEBUG = false;
        private readonly ConfigurationSub _Configuration;
        public Unicard6(IEventAggregator eventAggregator, byte comport, ConfigurationSub configuration) : base(eventAggregator, new Map6(), 6, comport)
        {
            SetIsSolenoidsInversed(true);
            // Fixed to no contact, so unlike cards 4 and 5 this card does not follow GCType.
            SetGCReadyContactType(ContactType.None);
            ConfigureTemperatureZone("C2F")
                .SetHeaterConfig(new HeaterConfig(false, 100, 20, 40));
            string logsPath = Paths.Current.Logs;
            // C2F passes false where most zones pass ENABLE_SAFETIES, as C2FBlock also does in
            // ConfigureC2.
            ConfigureTemperatureZone("C2F")
                .SetSafetyConfig(new SafetyConfig(false, -20, 240, TimeSpan.FromMinutes(1), 2, 5, 3.75, false, true, logsPath, 30));
            ConfigureTemperatureZone("C2Trap")
                .SetSafetyConfig(new SafetyConfig(ENABLE_SAFETIES, -20, 260, TimeSpan.FromMinutes(3), 2, 5, 3.75, false, true, logsPath, 30));
            ConfigureAnalogIn("Stream")
                .SetIsVoltageSensor(true);
            ConfigureAnalogIn("Trap")
                .SetIsVoltageSensor(true);
            ConfigureAnalogIn("Loop")
                .SetIsVoltageSensor(true);

            // Stream, Trap and Loop all get the same gain and zero values.
            GetAnalogIn("Stream").Gain.SetValue(1220);
            GetAnalogIn("Stream").Zero.SetValue(1);

            GetAnalogIn("Trap").Gain.SetValue(1220);
            GetAnalogIn("Trap").Zero.SetValue(1);

            GetAnalogIn("Loop").Gain.SetValue(1220);
            GetAnalogIn("Loop").Zero.SetValue(1);

            _Configuration = configuration;
            _Configuration.PropertyChanged += (_Configuration_PropertyChanged);

            // Must follow the assignment of _Configuration, because ConfigureHardware reads
            // IsLegacyHardware from it.
            ConfigureHardware();
        }

        private void _Configuration_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(ConfigurationSub.IsLegacyHardware))
            {
                ConfigureHardware();
            }
        }

        private void ConfigureHardware()
        {
            if (_Configuration.IsLegacyHardware)
                ConfigLegacy();
            else
                ConfigureC2();
        }

        /// <summary>
        /// Legacy hardware: both heaters are turned off with the same value, then both zones are
        /// set to TempZoneOnly.
        /// </summary>
        private void ConfigLegacy()
        {
            GetTemperatureZone("WaterTrap")
                .Controller
                .TurnOffHeater(-220);
            GetTemperatureZone("C2FBlock")
                .Controller
                .TurnOffHeater(-220);
            ConfigureTemperatureZone("WaterTrap")
                .SetTemperatureZoneType(Belrador.SL2.Enums.TemperatureZoneTypes.TempZoneOnly);
            ConfigureTemperatureZone("C2FBlock")
                .SetTemperatureZoneType(Belrador.SL2.Enums.TemperatureZoneTypes.TempZoneOnly);
        }

        /// <summary>
        /// C2 hardware gives WaterTrap a heater config and enabled safeties, and gives C2FBlock a
        /// safety config only. No zone type is set here.
        /// </summary>
        private void ConfigureC2()
        {
            string logsPath = Paths.Current.Logs;
            ConfigureTemperatureZone("WaterTrap")
                .SetHeaterConfig(new HeaterConfig(false, -280, 10, 40));
            ConfigureTemperatureZone("WaterTrap")
                .SetSafetyConfig(new SafetyConfig(ENABLE_SAFETIES, -20, 240, TimeSpan.FromMinutes(1), 2, 5, 3.75, false, true, logsPath, 30));
            ConfigureTemperatureZone("C2FBlock")
                .SetSafetyConfig(new SafetyConfig(false, -20, 75, TimeSpan.FromMinutes(1), 2, 5, 3.75, false, true, logsPath, 30));
        }
    }
}
