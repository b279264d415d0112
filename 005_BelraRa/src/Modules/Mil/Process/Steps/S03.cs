/*
 * Holds the Mil chain until the GC reports ready. It posts a waiting status on every tick that
 * finds the GC not ready and stops the timer on the first tick that does.
 */
using BelraRa.Infrastructure.Models.Steps.Base;
using BelraRa.Models.Core.Base;
using BelraRa.Modules.Mil.Process.Parameters;

namespace BelraRa.Modules.Mil.Process.Steps
{
    internal sealed class S03 : MilStepBase
    {

        #region Constructors

        public S03(CoreBase core, MilParameters parameters)
            : base(core, parameters, "3")
        {

        }

        #endregion Constructors

        #region Methods

        protected override void Tick()
        {
            if (!IsGCReady())
            {
                SetStatus("Waiting for GC Ready");
            }
            else StopTimer();
        }
        #endregion Methods
    }
}
