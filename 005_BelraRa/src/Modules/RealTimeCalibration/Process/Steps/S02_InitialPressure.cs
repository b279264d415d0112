/*
 * Holds the run while the operator reads the initial canister pressure; each tick repeats the
 * prompt until continue is pressed. Continuing stops the timer and stamps StartTime, which
 * UpdateCurrentFillTime and S05 measure from. Finish closes the RtCanEvac valve that S01 left
 * open.
 */
using BelraRa.Infrastructure.Enums;
using BelraRa.Models.Core.Base;
using BelraRa.Modules.RealTimeCalibration.Process.Parameters;
using System;

namespace BelraRa.Modules.RealTimeCalibration.Process.Steps
{
    internal sealed class S02_InitialPressure
        : RealTimeCalibrationStepBase
    {
        public S02_InitialPressure(CoreBase core, RealTimeCalibrationParameters parameters)
            : base(core, parameters, "S02")
        {
            SetIsContinueEnabled(true);
            CanContinue = true;
        }

        protected override bool Start()
        {
            return base.Start();
        }

        protected override bool Finish()
        {
            // Sampler types other than One and Two leave both evac valves as they are.
            if (Parameters.Method.SamplerType == SamplerTypes.One)
                Valves.RtCanEvac1 = false;
            else if (Parameters.Method.SamplerType == SamplerTypes.Two)
                Valves.RtCanEvac2 = false;

            return base.Finish();
        }

        protected override void OnContinue()
        {
            StopTimer();
            // Stamped at continue, after the initial reading, so the fill duration starts here
            // rather than when the step began.
            Parameters.StartTime = DateTime.Now;

            base.OnContinue();
        }

        protected override void Tick()
        {
            try
            {
                SetStatus("Please enter in the INITIAL pressure reading " +
                    "from the pressure gauge (inHg). Press next to continue.");
            }
            catch (Exception ex)
            {
                SetError(ex.Message, true);
            }
        }
    }
}
