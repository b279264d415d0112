/*
 * Flushes M2 for 0.2 minutes (12 seconds) when the method enables it, while the traps stay at
 * trapping temperature. Start picks the stream select position. Each Tick sets C2FCarrier and
 * waits for the valve positions, then opens the flush valves until 0.2 minutes have elapsed and
 * closes them before StopTimer. With IsM2FlushEnabled false, Tick stops at once, and Finish
 * returns the base result without recording data or touching valves.
 */
using Belrador.Common.Extensions.Format;
using Belrador.SL2.Models.Base;
using BelraRa.Modules.C2.Process.Parameters;
using BelraRa.Infrastructure.Enums;
using BelraRa.Models.Core.Base;
using Belrador.IMS;
using Belrador.IMS.Enums;


namespace BelraRa.Modules.C2.Process.Steps
{
    internal sealed class S03B_FlushM2 : C2StepBase
    {
        private EightPortValvePositions _sv;

        public S03B_FlushM2(CoreBase core, C2Parameters parameters)
            : base(core, parameters, "3")
        {
            Description = "Flush M2";
            // Shares step number "3" with S03_CoolM1; UniqueId "3B" tells the two apart.
            UniqueId = "3B";
        }

        protected override void UpdateCSVStepValues()
        {
            UpdateCSVItem("Duration", "0.2 mins");
            UpdateCSVItem("M2DesorbIn", ConvertTrueFalseToOnOff(true));
            UpdateCSVItem("M1BakeOut", ConvertTrueFalseToOnOff(true));
            UpdateCSVItem("CtsPumpIsoValve", ConvertTrueFalseToOnOff(true));
        }

        protected override bool Start()
        {
            _sv = EightPortValvePositions.TrapToWaterTrap;
            if (KeepStreamSelectAt2Dot5)
                _sv = EightPortValvePositions.ZeroDot625ToWaterTrap;
            return base.Start();
        }

        protected override bool Finish()
        {
            // Base Finish runs first here, and its result is returned on both paths.
            var results = base.Finish();
            if (!Method.IsM2FlushEnabled)
                return results;
            RecordEndOfStepData();
            TurnOffAllValves();

            // For a 7650 sample, the loop valve is switched on after all other valves are turned
            // off.
            if (GetIs7650Sample())
                Instrument.Instrument7650.Valves.LoopValve = true;

            return results;
        }

        protected override void Tick()
        {
            if (!Method.IsM2FlushEnabled)
            {
                StopTimer();
                return;
            }

            Valves.C2FCarrier = true;
            if (!SetValvesAndGetSuccess(_sv, TrapValvePositions.M1M2, LoopValvePositions.Inline))
                return;

            ControlAllTraps();

            // StartFlush is reapplied on every tick inside the window. For example, at 0.15
            // minutes the status shows 0.15 of 0.2.
            if (Elapsed.TotalMinutes < 0.2)
            {
                StartFlush();
                SetStatusByMinutes("Flushing M2", Elapsed.TotalMinutes, 0.2);
            }
            else
            {
                StopFlush();
                StopTimer();
            }
        }

        /// <summary>
        /// The valve set depends on the position read back from the rotary valve controller, not on
        /// _sv. At ZeroDot625ToWaterTrap, M1BakeOut, M2DesorbIn and CtsPumpIsoValve open; at any
        /// other position only CtsPumpIsoValve opens.
        /// </summary>
        private void StartFlush()
        {
            if (Instrument.Instrument7200.RotaryValveController.StreamSelectValvePosition ==
                EightPortValvePositions.ZeroDot625ToWaterTrap)
            {
                Valves.M1BakeOut = true;
                Valves.M2DesorbIn = true;
                Valves.CtsPumpIsoValve = true;
            }
            else
            {
                Valves.CtsPumpIsoValve = true;
            }
        }

        /// <summary>
        /// Reads the position again and closes the same valves StartFlush opened for it.
        /// </summary>
        private void StopFlush()
        {
            if (Instrument.Instrument7200.RotaryValveController.StreamSelectValvePosition ==
                EightPortValvePositions.ZeroDot625ToWaterTrap)
            {
                Valves.M1BakeOut = false;
                Valves.M2DesorbIn = false;
                Valves.CtsPumpIsoValve = false;
            }
            else
            {
                Valves.CtsPumpIsoValve = false;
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
    }
}
