/*
 * Waits 15 minutes, showing elapsed minutes to one decimal against the 15 minute target on each
 * tick, then stops the timer; exceptions become step errors.
 */
using Belrador.Common.Core;
using Belrador.Common.Modules.StepStatus.Events;
using BelraRa.Infrastructure.Process;
using BelraRa.Models.Core.Base;
using BelraRa.Modules.RealTimeCalibration.Process.Parameters;
using System;

namespace BelraRa.Modules.RealTimeCalibration.Process.Steps
{
    internal sealed class S4_Waiting : RealTimeCalibrationStepBase
    {
        private const double S4_DURATION_MINUTES = 15d;

        public S4_Waiting(CoreBase core, RealTimeCalibrationParameters parameters)
            : base(core, parameters, TestStepIds.TS04)
        {
        }

        protected override bool Finish()
        {
            return base.Finish();
        }

        protected override void Tick()
        {
            try
            {
                // While under 15 minutes the tick only reports progress, for example "7.4 (15)
                // min"; the first tick at or past 15 stops the timer.
                if (Elapsed.TotalMinutes < S4_DURATION_MINUTES)
                {
                    SetStatus($"Waiting for pressure reading {Elapsed.TotalMinutes.ToString("N1")} ({S4_DURATION_MINUTES}) min");
                    return;
                }
                StopTimer();
            }
            catch (Exception ex)
            {
                SetError(ex.Message, true);
            }
        }
    }
}
