/*
 * Run settings for one 6L tray run: the base parameters plus the tray position name that each
 * per-position step copies when it is built.
 */
using Belrador.Common.Modules.Process;

using BelraRa.Infrastructure.Models;
using BelraRa.Modules.Configuration.Models;

namespace BelraRa.Modules.SixLTray.Process.Parameters
{

    internal class ProcessParameters : ParametersBase
    {

        internal ProcessParameters(ConfigurationModel configuration, IProcessStatusPublisher processStatusPublisher)
            : base(configuration, processStatusPublisher)
        {
        }
        internal string PositionName { get; set; }
    }
}
