/*
 * Flushes M1 for the method's flush duration in seconds. The evacuation control valve is held open
 * while the flush runs and closed once the time has elapsed. Each tick sets carrier and M1
 * desorb-in, waits for the valve positions, keeps the traps at trapping temperatures and then
 * checks the elapsed time. A duration of 0 stops the step at once.
 */
using Belrador.Common;
using Belrador.IMS.Enums;
using BelraRa.Infrastructure.Enums;
using BelraRa.Models.Core.Base;
using BelraRa.Modules.C2.Process.Parameters;
using BelraRa.Modules.C2.Process.Steps._Helper;

namespace BelraRa.Modules.C2.Process.Steps
{
    internal sealed class S12A_M1Preflush : C2StepBase
    {
        public S12A_M1Preflush(CoreBase core, C2Parameters parameters) : base(core, parameters, "12A")
        {
            Description = "M1 Pre Flush";
        }

        protected override void UpdateCSVStepValues()
        {
            UpdateCSVItem("Duration", "PreM1GasFlushDuration");
            UpdateCSV_IMSValvePositions(EightPortValvePositions.A, TrapValvePositions.Ignore, LoopValvePositions.Ignore);
            UpdateCSVItem("M1DesorbIn", ConvertTrueFalseToOnOff(true));
            UpdateCSVItem("CtsEvacControlValve", ConvertTrueFalseToOnOff(true));
        }

        protected override bool Finish()
        {
            RecordEndOfStepData();
            TurnOffAllValves(true, true);
            return base.Finish();
        }

        protected override void Tick()
        {
            if (Method.PreM1GasFlushDuration == 0)
            {
                StopTimer();
                return;
            }
            // These valves are set before the position check, so they are on even on ticks that
            // return early.
            Valves.C2FCarrier = true;
            Valves.M1DesorbIn = true;
            if (!SetValvesAndGetSuccess(EightPortValvePositions.A, TrapValvePositions.M2M3, LoopValvePositions.Inline)) return;
            ControlAllTraps();
            var duration = Method.PreM1GasFlushDuration;
            // Example: duration 30 with 12.4 s elapsed keeps flushing and shows "Preflush M1 12
            // (30) sec"; at 30 s the valve closes and the timer stops.
            if(Elapsed.TotalSeconds < duration)
            {
                Valves.CtsEvacControlValve = true;
                SetStatus($"Preflush M1 {Elapsed.TotalSeconds.ToString(_0DecimalPlaceFormat)} ({duration.ToString(_0DecimalPlaceFormat)}) sec");
                return;
            }
            Valves.CtsEvacControlValve = false;
            StopTimer();
        }

        protected override void ControlTrap1()
        {
            ControlHeater1(Method.Trap1TrappingTemperature, 25, 3);
        }
        protected override void ControlTrap2()
        {
            ControlHeater2(Method.Trap2TrappingTemperature, 25, 3);
        }

        protected override void ControlC2Trap()
        {
            ControlC2Trap(Method.C2TrappingTemperature, 65, 3);
        }
        protected override void ControlC2FTrap()
        {
            ControlC2F(Method.C2FTrappingTemperature, 25, 3);
        }

        protected override void ControlWaterTrap()
        {
            ControlWaterTrap(Method.WaterTrapTrappingTemperature, 25, 3);
        }
    }
}
