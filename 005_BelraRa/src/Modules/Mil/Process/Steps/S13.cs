/*
 * Sets the valves to ambient, M1M2 and inline, retrying on each tick until they are in place, then
 * ends the step.
 */
#region Includes

using Belrador.IMS.Enums;
using BelraRa.Modules.Mil.Process.Parameters;
using BelraRa.Models.Core.Base;
using BelraRa.Infrastructure.Enums;
using BelraRa.Infrastructure.Models.Steps.Base;

#endregion Includes

namespace BelraRa.Modules.Mil.Process.Steps
{
    internal sealed class S13 : MilStepBase
    {
        #region Constructors

        public S13(CoreBase core, MilParameters parameters)
            : base(core, parameters, "13") { }

        #endregion Constructors

        #region Methods

        protected override void Tick()
        {
            if (!SetValvesAndGetSuccess(
                EightPortValvePositions.Ambient,
                TrapValvePositions.M1M2,
                LoopValvePositions.Inline))
                return;

            StopTimer();
        }

        #endregion Methods
    }
}
