/*
 * Shared base for cool-down steps. It adds the trap temperature a step cools down to, derived from
 * that trap's idle setpoint.
 */
using BelraRa.Modules.CoolDown.Process.Parameters;

namespace BelraRa.Modules.CoolDown.Process.Steps
{
    internal abstract class CoolDownStepBase : Infrastructure.Models.Steps.Base.StepBase<CoolDownParameters>
    {
        private const double DEFAULT_COOLDOWN_TEMP = 60.0;

        internal CoolDownStepBase(Models.Core.Base.CoreBase core, CoolDownParameters parameters, string name) 
            : base(core, parameters, name)
        {
        }

        /// <summary>
        /// An idle temperature below 50 gives the fixed 60. Otherwise the result is idle plus 10,
        /// so 45 gives 60 and 80 gives 90.
        /// </summary>
        internal double GetCoolDownTemp(int idleTemp)
        {
            if (idleTemp < 50)
                return DEFAULT_COOLDOWN_TEMP;
            return idleTemp + 10;
        }
    }
}
