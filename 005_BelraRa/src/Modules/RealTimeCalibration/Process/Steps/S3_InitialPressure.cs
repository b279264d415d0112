/*
 * Asks the operator for the initial gauge reading in inHg. Start clears the method's previous run,
 * each tick repeats the prompt, and the step ends only through Skip, which stops the timer.
 */
using Belrador.Common.Core;
using Belrador.Common.Modules.StepStatus.Events;
using BelraRa.Infrastructure.Process;
using BelraRa.Models.Core.Base;
using BelraRa.Modules.RealTimeCalibration.Process.Parameters;
using System;

namespace BelraRa.Modules.RealTimeCalibration.Process.Steps
{
    internal sealed class S3_InitialPressure : RealTimeCalibrationStepBase
    {
        public S3_InitialPressure(CoreBase core, RealTimeCalibrationParameters parameters)
            : base(core, parameters, TestStepIds.TS03)
        {
        }

        protected override bool Start()
        {
            // Runs before base.Start, so the previous run's values are cleared by the time this
            // step begins.
            Parameters.Method.ClearPreviousRun();
            return base.Start();
        }

        protected override bool Skip()
        {
            StopTimer();
            return base.Skip();
        }

        protected override void Tick()
        {
            try
            {
                SetStatus("Please enter in the INITIAL pressure reading from the pressure gauge (inHg). Press next to continue.");
            }
            catch (Exception ex)
            {
                SetError(ex.Message, true);
            }
        }
    }
}
