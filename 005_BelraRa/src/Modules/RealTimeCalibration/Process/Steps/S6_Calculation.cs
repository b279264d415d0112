/*
 * Grades the calibration on its first tick. The absolute difference between the method's final and
 * initial pressures is stored; a difference from 7.5 to 10 inclusive sets the result to PASSED and
 * anything else to FAILED. The timer then stops.
 */
using Belrador.Common.Core;
using Belrador.Common.Modules.StepStatus.Events;
using BelraRa.Infrastructure.Process;
using BelraRa.Models.Core.Base;
using BelraRa.Modules.RealTimeCalibration.Process.Parameters;
using System;

namespace BelraRa.Modules.RealTimeCalibration.Process.Steps
{
    internal sealed class S6_Calculation : RealTimeCalibrationStepBase
    {
        private const double S6_DURATION_MINUTES = 1.5;
        public S6_Calculation(CoreBase core, RealTimeCalibrationParameters parameters)
            : base(core, parameters, TestStepIds.TS06)
        {
        }

        protected override bool Start()
        {
            return base.Start();
        }

        protected override bool Finish()
        {
            return base.Finish();
        }

        protected override void Tick()
        {
            try
            {
                if (IsPressureWithinRange())
                    Parameters.Method.CalibrationResult = "PASSED";
                else
                    Parameters.Method.CalibrationResult = "FAILED";

                SetStatus("Calibration complete.");
                StopTimer();
            }
            catch (Exception ex)
            {
                SetError(ex.Message, true);
            }
        }

        private bool IsPressureWithinRange()
        {
            // Stored on the method as a side effect, so it is kept even when the result is FAILED.
            Parameters.Method.PressureDifference = Math.Abs(Parameters.Method.FinalPressure - Parameters.Method.InitialPressure);

            // Both bounds are inclusive. For example, initial 20 and final 28.5 give 8.5 and pass,
            // and 7.5 and 10 also pass, while 7.4 or 10.1 fail. Because of Math.Abs, the order of
            // the readings does not matter.
            if (Parameters.Method.PressureDifference < 7.5)
                return false;

            if (Parameters.Method.PressureDifference > 10)
                return false;

            return true;
        }
    }
}
