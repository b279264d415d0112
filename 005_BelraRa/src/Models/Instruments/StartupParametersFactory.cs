/*
 * Builds the start-up parameter object for the 7200 from the configuration view model, the
 * test-mode flag, the current paths and a hard-coded list of process names marked as busy-state
 * processes. Each call returns a new instance with a new list.
 */
using System.Collections.Generic;
using Belrador.SL2.Models;
using Belrador.SL2.Models.Base;

using BelraRa.Infrastructure.Directories;
using BelraRa.Infrastructure.Models;
using BelraRa.Modules.Configuration.ViewModels;
using Prism.Events;


namespace BelraRa.Models.Instruments
{
    /// <summary>
    ///     Creates the start-up parameters of the 7200 instrument.
    /// </summary>
    internal class StartupParametersFactory
    {
        /// <summary>
        /// isTestMode defaults to false, so callers that omit it get IsTestMode set to false.
        /// </summary>
        internal static I7200StartupParameters Create(IEventAggregator eventAggregator, ConfigurationViewModel configuration, bool isTestMode = false)
        {
            // The process names are plain strings, so the compiler does not check them when a
            // process is renamed or added, and a process left out of this list is not among the
            // busy-state names.
            return new E7200StartupParameters
            {
                Configuration = configuration,
                BusyStateProcessNames =
                    new List<string>                    
                    {
                        "BakeOutProcess",
                        "CoolDownProcess",
                        "CtsLeakCheckProcess",
                        "DiagnosticsProcess",
                        "FlowRateExtendedVolumeProcess",
                        "FlowRateProcess",
                        "FlowRateProcessByDAC",
                        "FlowRateProcessByDACUsingATM",
                        "FlowRateProcessByDACUsingATMC2",
                        "FlowRateProcessTest",
                        "IdleSetpointsProcess",
                        "LeakCheckProcess",
                        "MorningSystemProcess",
                        "SafetyProcess",
                        "SequenceProcess",
                        "SixLTrayProcess",
                        "TrapConditionProcess",
                        "ValveCalibrationProcess",
                        "RealTimeCalibrationProcess"
                    },
                IsTestMode = isTestMode,
                Paths = Paths.Current
            };
        }
    }
}
