/*
 * Bleeds system pressure down after the internal standard pre-flush, then waits for it to settle.
 * It is skipped with StopTimer unless int std bleed is configured, IntStdVolume is nonzero and the
 * preflush pressure is at least 20. Otherwise each Tick vents through stream select, controls
 * traps 1 and 2, and drives the proportional valve while pressure stays above 15 for at most 120
 * seconds. After that it closes the valve, stops flow and waits 15 seconds before StopTimer. Two
 * timestamps mark the start of each phase and are set once.
 */
using System;
using Belrador.Common.Extensions.Format;
using BelraRa.Modules.C2.Process.Parameters;
using Belrador.SL2.Models.Base;
using BelraRa.Infrastructure.Constants;
using BelraRa.Infrastructure.Enums;
using BelraRa.Models.Core.Base;
using Belrador.IMS.Enums;


namespace BelraRa.Modules.C2.Process.Steps
{
    internal sealed class S05B_IntStdBleed : C2StepBase
    {
        private DateTime? _ReducingPressureStart;
        private DateTime? _StabilizationStart;

        public S05B_IntStdBleed(CoreBase core, C2Parameters parameters)
            : base(core, parameters, "5B")
        {
            // GroupId "5" groups this step with step 5.
            GroupId = "5";
        }

        protected override bool Finish()
        {
            TurnOffAllValves();
            return base.Finish();
        }

        protected override void Tick()
        {
            if (!Configuration.IsIntStdBleed || SequenceItem.IntStdVolume == 0 || Parameters.InternalStandardPreflushPressure < 20)
            {
                StopTimer();
                return;
            }

            Valves.C2FCarrier = true;
            if (!SetValvesAndGetSuccess(EightPortValvePositions.Vent, TrapValvePositions.M2M3, LoopValvePositions.Ignore))
                return;

            // These are called directly every tick with 2 and 2 as the last arguments, not the 3
            // and -1 used in the overrides.
            ControlHeater1(Method.Trap1TrappingTemperature, 25, 2, 2);
            ControlHeater2(Method.Trap2TrappingTemperature, 25, 2, 2);

            if (!_ReducingPressureStart.HasValue)
                _ReducingPressureStart = DateTime.Now;

            // The reduce phase ends when pressure is 15 or lower or 120 seconds have passed. For
            // example, 18 at 60 seconds keeps flowing, while 14.9 goes to stabilizing. The choice
            // is made again on each tick.
            if (PressureSensors.System.Value > 15 && DateTime.Now.Subtract(_ReducingPressureStart.Value).TotalSeconds < 120)
            {

                StartFlow();

                // The DAC starts at 100. If M1M2FlowPVStartingDAC is set, it uses that value minus
                // 10 (80 gives 70); otherwise a set HighFlowPVStartingDAC minus 10 is used.
                byte dacValue = 100;
                if (Configuration.M1M2FlowPVStartingDAC > 0)
                    dacValue = (Configuration.M1M2FlowPVStartingDAC - 10).LimitToByte();
                else if (Configuration.HighFlowPVStartingDAC > 0)
                    dacValue = (Configuration.HighFlowPVStartingDAC - 10).LimitToByte();

                Valves.ProportionalValveDAC = dacValue;
                SetStatus(string.Format("Reducing Pressure {0} ({1}) DAC: {2}", PressureSensors.System.Value.ToString("N1"), 15, Valves.ProportionalValveDAC));
            }
            else
            {
                Valves.ProportionalValveDAC = 0;
                StopFlow();
                if (!_StabilizationStart.HasValue)
                    _StabilizationStart = DateTime.Now;
                // The 15 seconds are counted from the first tick spent in this branch.
                if (DateTime.Now.Subtract(_StabilizationStart.Value).TotalSeconds < 15)
                {
                    SetStatus(string.Format("Stabilizing {0} ({1})", DateTime.Now.Subtract(_StabilizationStart.Value).TotalSeconds.ToString("N0"), 15));
                }
                else
                    StopTimer();
            }
        }

        protected override void ControlTrap1()
        {
            ControlHeater1(Method.Trap1TrappingTemperature, 25, 3, -1);
        }

        protected override void ControlTrap2()
        {
            ControlHeater2(Method.Trap2TrappingTemperature, 25, 3, -1);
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

        protected override void UpdateCSVStepValues()
        {
            UpdateCSVItem("Duration", "Until target pressure reduced");

            UpdateCSV_IMSValvePositions(EightPortValvePositions.Vent, TrapValvePositions.M2M3, LoopValvePositions.Inline);
            UpdateCSVItem("CtsPumpIsoValve", ConvertTrueFalseToOnOff(false));
            UpdateCSVItem("CtsEvacControlValve", ConvertTrueFalseToOnOff(true));
        }
    }
}
