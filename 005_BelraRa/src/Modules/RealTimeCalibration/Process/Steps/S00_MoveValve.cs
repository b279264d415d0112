/*
 * Moves the eight-port valve to the syringe-fill position for the selected sampler, with the trap
 * valve at M2M3 and the loop valve at Flush.
 */
using Belrador.IMS.Enums;
using BelraRa.Infrastructure.Enums;
using BelraRa.Models.Core.Base;
using BelraRa.Modules.RealTimeCalibration.Process.Parameters;

namespace BelraRa.Modules.RealTimeCalibration.Process.Steps
{
    internal sealed class S00_MoveValve
        : RealTimeCalibrationStepBase
    {
        public S00_MoveValve(CoreBase core, RealTimeCalibrationParameters parameters)
            : base(core, parameters, "S01")
        {
        }

        protected override void Tick()
        {
            // Sampler One gets SyringeFill1; every other sampler type gets SyringeFill2.
            var sv = Parameters.Method.SamplerType == SamplerTypes.One
                ? EightPortValvePositions.SyringeFill1
                : EightPortValvePositions.SyringeFill2;

            // Until the valve change reports success the tick returns early and the step keeps
            // ticking; the timer stops only after success.
            if (!SetValvesAndGetSuccess(sv, TrapValvePositions.M2M3, LoopValvePositions.Flush))
                return;

            StopTimer();
        }
    }
}
