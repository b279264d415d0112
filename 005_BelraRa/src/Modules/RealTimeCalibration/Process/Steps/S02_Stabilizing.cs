/*
 * Holds the sampler's eight-port position for 1.5 minutes, then stores the system pressure as the
 * canister start pressure for later calibration steps.
 */
using Belrador.Common.Core;
using Belrador.Common.Modules.StepStatus.Events;
using Belrador.IMS.Enums;
using BelraRa.Infrastructure.Enums;
using BelraRa.Infrastructure.Process;
using BelraRa.Models.Core.Base;
using BelraRa.Modules.Cts.Process.Parameters;
using BelraRa.Modules.RealTimeCalibration.Process.Parameters;

namespace BelraRa.Modules.RealTimeCalibration.Process.Steps
{
    internal sealed class S02_Stabilizing : RealTimeCalibrationStepBase
    {
        private const double S2_DURATION_MINUTES = 1.5;
        private EightPortValvePositions _sv;

        public S02_Stabilizing(CoreBase core, RealTimeCalibrationParameters parameters)
            : base(core, parameters, TestStepIds.TS02)
        {
        }

        protected override bool Start()
        {
            // An5 is the default; sampler type One selects An1 and Two selects An2, and any other
            // type keeps An5.
            _sv = EightPortValvePositions.An5;
            if (Parameters.Method.SamplerType == SamplerTypes.One)
                _sv = EightPortValvePositions.An1;
            else if (Parameters.Method.SamplerType == SamplerTypes.Two)
                _sv = EightPortValvePositions.An2;
            return base.Start();
        }

        protected override bool Finish()
        {
            return base.Finish();
        }

        protected override void Tick()
        {
            // Returns without reporting status or checking time until the valves reach the chosen
            // positions.
            if (!SetValvesAndGetSuccess(_sv, TrapValvePositions.M1M2, LoopValvePositions.Inline))
                return;

            if (Elapsed.TotalMinutes < S2_DURATION_MINUTES)
            {
                SetStatus($"Stabilizing {Elapsed.TotalMinutes.ToString("N1")} ({S2_DURATION_MINUTES}) min");
                return;
            }

            // Read once, on the tick the hold ends, just before StopTimer.
            Parameters.CanisterStartPsia = PressureSensors.System.Value;

            StopTimer();
        }
    }
}
