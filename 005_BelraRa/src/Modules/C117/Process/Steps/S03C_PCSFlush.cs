/*
 * Flushes the PCS valve for 12 seconds with stream select Two or Ten, traps M1M2 and the loop
 * inline, holding the GC split valve and carrier bypass on. No method flag gates it. Finish
 * records data, turns off the unicard Four valves, then sets split valve and bypass on again and,
 * for a 7650 sample, the loop valve.
 */
using BelraRa.Modules.C117.Process.Parameters;
using Belrador.IMS.Enums;
using BelraRa.Infrastructure.Enums;
using BelraRa.Models.Core.Base;
using System;

namespace BelraRa.Modules.C117.Process.Steps
{
    internal sealed class S03C_PCSFlush : C117StepBase
    {
        #region Core

        public S03C_PCSFlush(CoreBase core, C117Parameters parameters)
            : base(core, parameters, "3C")
        {
            Description = "PCS Flush";
            GroupId = "3";
        }

        #endregion

        #region Private
        private EightPortValvePositions _sv;
        #endregion

        #region Base Function Override

        protected override void UpdateCSVStepValues()
        {
            // Records the three M2 flush valves as off, with a duration of 0.2 mins matching the
            // 12 s flush.
            UpdateCSVItem("Duration", "0.2 mins");
            UpdateCSVItem("M1BakeOut", ConvertTrueFalseToOnOff(false));
            UpdateCSVItem("M2DesorbIn", ConvertTrueFalseToOnOff(false));
            UpdateCSVItem("CtsPumpIsoValve", ConvertTrueFalseToOnOff(false));
        }

        protected override bool Start()
        {
            _sv = EightPortValvePositions.Two;
            if (KeepStreamSelectAt2Dot5) _sv = EightPortValvePositions.Ten;
            return base.Start();
        }

        protected override bool Finish()
        {
            // Base Finish runs before the data record here.
            bool IsSuccess = base.Finish();
            RecordEndOfStepData();
            Valves.TurnOffValves(UnicardTypes.Four);
            Valves.GCSplitValve = true; // 4-port: travel in reverse order compared to 8-port
            EnableCarrierBypassValve();
            if (GetIs7650Sample()) Instrument.Instrument7650.Valves.LoopValve = true;
            return IsSuccess;
        }
        protected override void Tick()
        {
            if (!SetValvesAndGetSuccess(_sv, TrapValvePositions.M1M2, LoopValvePositions.Inline)) return;
            ControlAllTraps();
            // 12 seconds is 0.2 minutes, so e.g. 10 s (0.167 min) keeps flushing and 12 s ends it.
            TimeSpan Duration = new TimeSpan(0, 0, 12);
            if (Elapsed.TotalMinutes < Duration.TotalMinutes)
            {
                // 4-port: travel in reverse order compared to 8-port
                Valves.GCSplitValve = true;
                EnableCarrierBypassValve();
                SetStatusByMinutes("Flush PCS valve", Elapsed, Duration);
            }
            else
            {
                // 4-port: travel in reverse order compared to 8-port
                Valves.GCSplitValve = true;
                EnableCarrierBypassValve();
                // The valves are left as during the flush; only the timer stops, and Finish sets
                // them again after its shut-off.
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
            ControlC2FTrap(Method.C2FTrappingTemperature, 25, 3, -1);
        }

        protected override void ControlWaterTrap()
        {
            ControlWaterTrap(Method.WaterTrapTrappingTemperature, 25, 3, -1);
        }

        #endregion
    }
}
