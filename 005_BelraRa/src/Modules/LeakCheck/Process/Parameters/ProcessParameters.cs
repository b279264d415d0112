/*
 * Carries the per-run state shared by the leak check steps: the current flush cycle, the position
 * being checked and the model holding the timings, alongside the configuration and status
 * publisher passed to the base.
 */
using Belrador.Common.Modules.Process;
using BelraRa.Infrastructure.Models;
using BelraRa.Modules.Configuration.Models;
using BelraRa.Modules.LeakCheck.Models;

namespace BelraRa.Modules.LeakCheck.Process.Parameters
{
	internal class ProcessParameters : ParametersBase
    {
        internal ProcessParameters(ConfigurationModel configuration, IProcessStatusPublisher processStatusPublisher) : base(configuration, processStatusPublisher) { }

        public int CurrentCycle { get; set; }
        public LeakCheckItem LeakCheckItem { get; set; }
        public LeakCheckModel LeakCheckModel { get; set; }
    }
}
