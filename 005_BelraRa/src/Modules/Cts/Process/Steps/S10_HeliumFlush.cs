/*
 * Runs the helium flush pre-flush stage on a timer, with no flow controller. Each tick it first
 * moves the valves to the flush layout, then holds the trap heaters. For FlushPreFlushDuration
 * seconds it keeps the reservoir evac and evac control valves open, then closes them and stops the
 * timer. Start skips positioning when FlushVolume is 0, and Finish records the end data and turns
 * off the valves before calling the base Finish.
 */
using Belrador.IMS.Enums;
using BelraRa.Infrastructure.Enums;
using BelraRa.Models.Core.Base;
using BelraRa.Modules.Cts.Process.Parameters;

namespace BelraRa.Modules.Cts.Process.Steps
{
    internal sealed class S10_HeliumFlush : CtsStepBase
    {
        public S10_HeliumFlush(CoreBase core, CtsParameters parameters) : base(core, parameters, "10")
        {
        }

        protected override bool Finish()
        {
            RecordEndOfStepData();
            Valves.TurnOffAllValves();
            return base.Finish();
        }

        protected override bool Start()
        {
            var success = base.Start();
            if (Method.FlushVolume == 0)
                return success;
            var isPositioned = GotoFlushPosition();
            if (!isPositioned) return isPositioned;
            return success;
        }

        protected override void Tick()
        {
            // The tick returns until the valves reach the flush layout, so the pre-flush seconds
            // count from the start of the step, not from when the valves were set.
            if (!SetFlushPosition())
                return;
            ControlHeater1(Method.Trap1TrappingTemperature, 25, 3);
            ControlHeater2(Method.Trap2TrappingTemperature, 25, 3);
            if (Elapsed.TotalSeconds < Method.FlushPreFlushDuration)
            {
                Valves.CtsEvacReservoir = true;
                Valves.CtsEvacControlValve = true;
                SetStatus(
                    $"PreFlushing with Sweep Purge Gas {Elapsed.TotalSeconds.ToString("N0")} ({Method.FlushPreFlushDuration.ToString("N0")})");
            }
            else
            {
                Valves.CtsEvacReservoir = false;
                Valves.CtsEvacControlValve = false;
                StopTimer();
            }
        }

        private bool DefaultFlushPosition()
        {
            // Uses stream S2 with the loop off. S11A uses the same stream but keeps the loop
            // inline.
            return SetValvesAndGetSuccess(EightPortValvePositions.S2, TrapValvePositions.M2M3,
                LoopValvePositions.Off);
        }

        private bool SetFlushPosition()
        {
            // 7650 and 7410 samples both use stream S5. Every other case, including a zero
            // FlushVolume, uses the default S2 layout.
            if (Method.FlushVolume > 0)
            {
                if (GetIs7650Sample())
                    return SetValvesAndGetSuccess(EightPortValvePositions.S5, TrapValvePositions.M2M3,
                        LoopValvePositions.Off);
                if (GetIs7410Sample())
                    return SetValvesAndGetSuccess(EightPortValvePositions.S5, TrapValvePositions.M2M3,
                        LoopValvePositions.Off);
                return DefaultFlushPosition();
            }
            return DefaultFlushPosition();
        }
    }
}
