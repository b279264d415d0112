/*
 * Base class for the idle setpoint steps. It ties the step base to IdleParameters and passes core,
 * parameters and name straight through.
 */
#region

using BelraRa.Infrastructure.Models.Steps.Base;
using BelraRa.Models.Core.Base;
using BelraRa.Modules.IdleSetpoints.Process.Parameters;
using BelraRa.Modules.Temperatures.Models;

#endregion

namespace BelraRa.Modules.IdleSetpoints.Process.Steps
{
    internal abstract class IdleSetpointsStepBase : StepBase<IdleParameters>
    {
        internal IdleSetpointsStepBase(CoreBase core, IdleParameters parameters, string name)
            : base(core, parameters, name)
        {
        }

        /// <summary>
        /// Shortcut that steps use to read the idle setpoints from the parameters.
        /// </summary>
        protected TemperaturesModel Temperatures => Parameters.Temperatures;
    }
}
