/*
 * Holds the safety sequence while the rotary valves sit in the safety position. Each tick posts
 * the status and ends the step only once it has been skipped, and with timeout off, no timer limit
 * ends it.
 */
using BelraRa.Infrastructure.Models.Steps.Base;
using BelraRa.Infrastructure.Models;
using BelraRa.Models.Core.Base;

namespace BelraRa.Modules.SafetyProcess.Steps
{
    internal sealed class WaitForSkip : StepBase<ParametersBase>
    {
        #region Constructors

        public WaitForSkip(CoreBase core, ParametersBase parameters, string currentEvent)
            : base(
                core,
                parameters,
                currentEvent)
        {
            IsTimeOutEnabled = false;
        }

        #endregion Constructors
        #region Protected Methods

        protected override void Tick()
        {
            SetStatus("Rotary Valves in the Safety Position");

            if (!IsSkipped)
                return;
            StopTimer();
        }

        #endregion Protected Methods
    }
}
