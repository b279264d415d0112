/*
 * Carries the settings for an idle run: the configuration and status publisher go to the base
 * class, while Temperatures is assigned after construction and is null until then.
 */
using Belrador.Common.Modules.Process;
using BelraRa.Infrastructure.Models;
using BelraRa.Modules.Configuration.Models;
using BelraRa.Modules.Temperatures.Models;

namespace BelraRa.Modules.IdleSetpoints.Process.Parameters
{
    internal sealed class IdleParameters : ParametersBase
    {
        internal IdleParameters(ConfigurationModel configuration, IProcessStatusPublisher processStatusPublisher) : base(configuration, processStatusPublisher) { }

        public TemperaturesModel Temperatures { get; set; }
    }
}
