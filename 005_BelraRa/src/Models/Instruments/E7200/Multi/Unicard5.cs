/*
 * Sets up the card-5 controller on the given COM port with Map5, following the card-4 pattern. It
 * applies inverted solenoids, a GC-ready contact type from the configuration, the Reservoir analog
 * input, the Res1 and Res2 pressure sensors, the Trap2 heater and safety settings for four zones.
 * Res1, Res2 and the zone names are the keys that DisplayNamesViewModel labels. A configuration
 * subscription re-derives the contact type when GCType changes.
 */
using Belrador.Common.Extensions;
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
    internal sealed class Unicard5 : UnicardController<Map5>
    {
        private const bool ENABLE_SAFETIES = true;
        private const bool ENABLE_VERBOSE_DEBUG = false;
        private readonly ConfigurationSub _Configuration;
        public Unicard5(IEventAggregator eventAggregator, byte comport, ConfigurationSub configuration) : base(eventAggregator, new Map5(), 5, comport)
        {
            SetIsSolenoidsInversed(true);
            SetGCReadyContactType(configuration.GCType.GetContactType());
            SetIgnoreGCOut1Shutdown(true);
            // Reservoir is an analog input marked as a pressure sensor and given the same range of
            // 15 as Res1 and Res2.
            ConfigureAnalogIn("Reservoir")
                .SetIsPressureSensor(true);
            ConfigureAnalogIn("Reservoir")
                .SetSensorRange(15);

            ConfigurePressureSensor("Res1")
                .SetSensorRange(15);

            ConfigurePressureSensor("Res2")
                .SetSensorRange(15);

            ConfigureTemperatureZone("Trap2")
                .SetHeaterConfig(new HeaterConfig(false, -320, 10, 50));

            string logsPath = Paths.Current.Logs;
            // Trap2, M2BulkHead, FrontRotary and SampleTransferLine use the same safety arguments
            // as their card-4 counterparts Trap1, M1BulkHead, BackRotary and GCTransferLine.
            ConfigureTemperatureZone("Trap2")
                .SetSafetyConfig(new SafetyConfig(ENABLE_SAFETIES, -200, 260, TimeSpan.FromMinutes(1), 2, 5, 3.75, false, true, logsPath, 30));
            ConfigureTemperatureZone("M2BulkHead")
                .SetSafetyConfig(new SafetyConfig(ENABLE_SAFETIES, -20, 200, TimeSpan.FromSeconds(30), 2, 5, 3.75, false, true, logsPath, 30));
            ConfigureTemperatureZone("FrontRotary")
                .SetSafetyConfig(new SafetyConfig(ENABLE_SAFETIES, -20, 180, TimeSpan.FromMinutes(5), 2, 5, 3.75, false, true, logsPath, 30));
            ConfigureTemperatureZone("SampleTransferLine")
                .SetSafetyConfig(new SafetyConfig(ENABLE_SAFETIES, -20, 180, TimeSpan.FromMinutes(5), 2, 5, 3.75, false, true, logsPath, 30));
            _Configuration = configuration;
            _Configuration.PropertyChanged += _Configuration_PropertyChanged;
        }

        /// <summary>
        /// Keeps the contact type in step with GCType after construction; other configuration
        /// changes are ignored.
        /// </summary>
        private void _Configuration_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(ConfigurationSub.GCType))
            {
                SetGCReadyContactType(_Configuration.GCType.GetContactType());
            }
        }
    }
}
