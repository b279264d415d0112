/*
 * Waits for the operator to read the final canister pressure while the elapsed fill time keeps
 * updating. Continue is enabled from construction. Continuing stops the timer and stamps EndTime,
 * which S05 uses to get the fill duration.
 */
using BelraRa.Models.Core.Base;
using BelraRa.Modules.RealTimeCalibration.Process.Parameters;
using System;

namespace BelraRa.Modules.RealTimeCalibration.Process.Steps
{
    internal sealed class S04_FinalPressure
        : RealTimeCalibrationStepBase
    {
        public S04_FinalPressure(CoreBase core, RealTimeCalibrationParameters parameters)
            : base(core, parameters, "S04")
        {
            SetIsContinueEnabled(true);
            CanContinue = true;
        }

        protected override bool Start()
        {
            return base.Start();
        }

        protected override void OnContinue()
        {
            StopTimer();

            // The fill duration therefore runs from S02's continue to this one, including the
            // whole S03 wait.
            Parameters.EndTime = DateTime.Now;

            base.OnContinue();
        }

        protected override bool Finish()
        {
            return base.Finish();
        }

        protected override void Tick()
        {
            try
            {
                SetStatus("Please enter in the FINAL pressure reading from " +
                    "the pressure gauge (inHg). Press next to continue.");
                // Called inside the try, so a missing StartTime is reported through SetError
                // rather than escaping the tick.
                UpdateCurrentFillTime();
            }
            catch (Exception ex)
            {
                SetError(ex.Message, true);
            }
        }
    }
}
