/*
 * Sets up the card-4 controller on the given COM port with Map4. It applies inverted solenoids, a
 * GC-ready contact type taken from the configuration, the System pressure sensor range, the Trap1
 * heater and the safety settings of four temperature zones. It then subscribes to the
 * configuration so a later GCType change updates the contact type. The constructor sets the
 * contact type once first, because the handler reacts only to changes.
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
    internal sealed class Unicard4 : UnicardController<Map4>
    {
        private const bool ENABLE_SAFETIES = true;
        private const bool ENABLE_VERBOSE_DEBUG = false;
        private readonly ConfigurationSub _Configuration;

        public Unicard4(IEventAggregator eventAggregator, byte comport, ConfigurationSub configuration) : base(eventAggregator, new Map4(), 4, comport)
        {
            SetIsSolenoidsInversed(true);
            SetGCReadyContactType(configuration.GCType.GetContactType());
            SetIgnoreGCOut1Shutdown(true);
            ConfigurePressureSensor("System")
                .SetSensorRange(50);
            ConfigureTemperatureZone("Trap1")
                .SetHeaterConfig(new HeaterConfig(false, -320, 10, 50));

            string logsPath = Paths.Current.Logs;
            // The Trap1, M1BulkHead, BackRotary and GCTransferLine safety configs share the log
            // path and the trailing arguments and differ only in the second to fourth arguments.
            // ENABLE_SAFETIES is the first argument of each.
            ConfigureTemperatureZone("Trap1")
                .SetSafetyConfig(new SafetyConfig(ENABLE_SAFETIES, -200, 260, TimeSpan.FromMinutes(1), 2, 5, 3.75, false, true, logsPath, 30));
            ConfigureTemperatureZone("M1BulkHead")
                .SetSafetyConfig(new SafetyConfig(ENABLE_SAFETIES, -20, 200, TimeSpan.FromSeconds(30), 2, 5, 3.75, false, true, logsPath, 30));
            ConfigureTemperatureZone("BackRotary")
                .SetSafetyConfig(new SafetyConfig(ENABLE_SAFETIES, -20, 180, TimeSpan.FromMinutes(5), 2, 5, 3.75, false, true, logsPath, 30));
            ConfigureTemperatureZone("GCTransferLine")
                .SetSafetyConfig(new SafetyConfig(ENABLE_SAFETIES, -20, 180, TimeSpan.FromMinutes(5), 2, 5, 3.75, false, true, logsPath, 30));
            _Configuration = configuration;
            _Configuration.PropertyChanged += _Configuration_PropertyChanged;
        }

        /// <summary>
        /// Only a GCType change re-derives the contact type; other configuration changes are
        /// ignored.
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
