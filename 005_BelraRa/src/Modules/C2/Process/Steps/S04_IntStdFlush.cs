/*
 * Pre-flushes the system with internal standard for Method.IntStdPreflushDuration seconds, with
 * stream select at CtsEvacToWaterTrap and traps at M2M3. On the first tick after the valves are in
 * place, it stores system pressure in Parameters.InternalStandardPreflushPressure;
 * S05B_IntStdBleed reads this value. CtsEvacControlValve then stays open until the duration has
 * elapsed, and is closed before StopTimer.
 */
using BelraRa.Modules.C2.Process.Parameters;
using Belrador.SL2.Models.Base;
using BelraRa.Infrastructure.Enums;
using BelraRa.Models.Core.Base;
using Belrador.IMS.Enums;


namespace BelraRa.Modules.C2.Process.Steps
{
    internal sealed class S04_IntStdFlush : C2StepBase
    {
        /// <summary>
        /// Ensures the preflush pressure is captured only once per step instance.
        /// </summary>
        private bool _IsInitialPressureSet = false;
        public S04_IntStdFlush(CoreBase core, C2Parameters parameters)
            : base(core, parameters, "4")
        {
            Description = "Pre flush with Int Std";
        }

        protected override void UpdateCSVStepValues()
        {
            UpdateCSVItem("Duration", "IntStdPreflushDuration");
            UpdateCSV_IMSValvePositions(EightPortValvePositions.CtsEvacToWaterTrap, TrapValvePositions.M2M3, LoopValvePositions.Ignore);
            UpdateCSVItem("M2DesorbIn", ConvertTrueFalseToOnOff(false));
            UpdateCSVItem("M1BakeOut", ConvertTrueFalseToOnOff(false));
            UpdateCSVItem("CtsPumpIsoValve", ConvertTrueFalseToOnOff(false));
            UpdateCSVItem("CtsEvacControlValve", ConvertTrueFalseToOnOff(true));
        }
        protected override bool Finish()
        {
            RecordEndOfStepData();
            TurnOffAllValves();
            return base.Finish();
        }

        protected override void Tick()
        {
            Valves.C2FCarrier = true;
            if (!SetValvesAndGetSuccess(EightPortValvePositions.CtsEvacToWaterTrap, TrapValvePositions.M2M3, LoopValvePositions.Inline))
                return;


            if (_IsInitialPressureSet == false)
            {
                // Read before CtsEvacControlValve is opened on this tick, so the value reflects
                // the system before the flush.
                Parameters.InternalStandardPreflushPressure = PressureSensors.System.Value;
                _IsInitialPressureSet = true;
            }
 
            ControlAllTraps();

            // The duration is compared in seconds. For example, with 30 set and 12.4 elapsed, the
            // status shows "12 (30)".
            if (Elapsed.TotalSeconds < Method.IntStdPreflushDuration)
            {
                Valves.CtsEvacControlValve = true;
                SetStatus(string.Format("PreFlushing with Int. Standard {0} ({1})", Elapsed.TotalSeconds.ToString("N0"), Method.IntStdPreflushDuration.ToString("N0")));
            }
            else
            {
                Valves.CtsEvacControlValve = false;
                StopTimer();
            }
        }

        protected override void ControlTrap1()
        {
            ControlHeater1(Method.Trap1TrappingTemperature, 25, 3, -1);
        }

        /// <summary>
        /// Trap 2 gets 65 as the second argument in this step, where the other steps pass 25.
        /// </summary>
        protected override void ControlTrap2()
        {
            ControlHeater2(Method.Trap2TrappingTemperature, 65, 3, -1);
        }

        protected override void ControlC2Trap()
        {
            ControlC2Trap(Method.C2TrappingTemperature, 65, 3, -1);
        }

        protected override void ControlC2FTrap()
        {
            ControlC2F(Method.C2FTrappingTemperature, 25, 3, -1);
        }

        protected override void ControlWaterTrap()
        {
            ControlWaterTrap(Method.WaterTrapTrappingTemperature, 25, 3, -1);
        }
    }
}
