/*
 * Carries the configuration and status publisher into the base class and adds the temperatures
 * model, from which the bake-out steps read stage setpoints, durations and idle trap setpoints.
 */
using Belrador.Common.Modules.Process;
using Belrador.Common.Modules.Timers;
using BelraRa.Infrastructure.Models;
using BelraRa.Modules.Configuration.Models;
using BelraRa.Modules.Temperatures.Models;

namespace BelraRa.Modules.TrapCondition.Process.Parameters
{
    /// <summary>
    /// Parameters passed to the various TrapCondition process steps.
    /// </summary>
    internal class TrapConditionParameters : ParametersBase
    {
        internal TrapConditionParameters(ConfigurationModel configuration,
                               IProcessStatusPublisher processStatusPublisher,
                                TemperaturesModel temperatures) :
                        base(configuration, processStatusPublisher)
        {
            Temperatures = temperatures;
        }

        /// <summary>
        /// Get-only, so the reference is fixed by the constructor.
        /// </summary>
        internal TemperaturesModel Temperatures { get; }
    }
}
