/*
 * Parameter object for the Mil process: a CryogenLineParameters bound to MilMethodModel that only
 * forwards the configuration and status publisher to its base.
 */
#region Includes

using Belrador.Common.Modules.Process;

using BelraRa.Infrastructure.Models;
using BelraRa.Infrastructure.Models.Steps.Base;
using BelraRa.Infrastructure.Enums;
using BelraRa.Modules.Methods.Models.Mil;
using BelraRa.Modules.Configuration.Models;

#endregion Includes

namespace BelraRa.Modules.Mil.Process.Parameters
{
    internal sealed class MilParameters : CryogenLineParameters<MilMethodModel>
    {
        internal MilParameters(ConfigurationModel configuration, IProcessStatusPublisher processStatusPublisher) :
            base(configuration, processStatusPublisher)
        { }
    }
}
