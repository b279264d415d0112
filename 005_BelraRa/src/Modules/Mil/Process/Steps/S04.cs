/*
 * Step 4 of the Mil chain stops its timer on the first tick, so it completes at once with only the
 * shared base behaviour.
 */
using BelraRa.Models.Core.Base;
using BelraRa.Modules.Mil.Process.Parameters;

namespace BelraRa.Modules.Mil.Process.Steps
{
    internal sealed class S04 : MilStepBase
    {
        #region Constructors

        public S04(CoreBase core, MilParameters parameters)
            : base(core, parameters, "4")
        {

        }

        #endregion Constructors

        #region Methods

        protected override void Tick()
        {
            StopTimer();
        }

        #endregion Methods
    }
}
