/*
 * Asks the operator for the final gauge reading in inHg, repeating the prompt on each tick. Tick
 * never stops the timer, so the step ends only through Skip.
 */
using Belrador.Common.Core;
using Belrador.Common.Modules.StepStatus.Events;
using BelraRa.Infrastructure.Process;
using BelraRa.Models.Core.Base;
using BelraRa.Modules.RealTimeCalibration.Process.Parameters;
using System;

namespace BelraRa.Modules.RealTimeCalibration.Process.Steps
{
    internal sealed class S5_FinalPressure : RealTimeCalibrationStepBase
    {
        public S5_FinalPressure(CoreBase core, RealTimeCalibrationParameters parameters)
            : base(core, parameters, TestStepIds.TS05)
        {
        }

        protected override bool Start()
        {
            return base.Start();
        }

        protected override bool Skip()
        {
            // Stops the timer before the base Skip runs, so the prompt is no longer repeated.
            StopTimer();
            return base.Skip();
        }

        protected override bool Finish()
        {
            return base.Finish();
        }

        protected override void Tick()
        {
            try
            {
                // Any exception here becomes an error with true as the second argument instead of
                // escaping the tick.
                SetStatus("Please enter in the FINAL pressure reading from the pressure gauge (inHg). Press next to continue.");
            }
            catch (Exception ex)
            {
                SetError(ex.Message, true);
            }
        }
    }
}
