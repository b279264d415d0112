/*
 * Flushes M2 for 0.2 minutes (12 s) with the GC split valve and carrier bypass open, when the
 * method enables M2 flush; otherwise the first Tick ends the step and Finish returns right after
 * the base. Which other valves open depends on the rotary stream select position read from the
 * instrument: at Ten, M1BakeOut, M2DesorbIn and CtsPumpIsoValve, otherwise only CtsPumpIsoValve.
 * Start picks the stream select target Tick uses. The step belongs to group 3.
 */
using BelraRa.Modules.C117.Process.Parameters;
using Belrador.IMS.Enums;
using BelraRa.Infrastructure.Enums;
using BelraRa.Models.Core.Base;
using System;

namespace BelraRa.Modules.C117.Process.Steps
{
    internal sealed class S03B_FlushM2 : C117StepBase
    {
        #region Core

        public S03B_FlushM2(CoreBase core, C117Parameters parameters)
            : base(core, parameters, "3B")
        {
            Description = "Flush M2";
            GroupId = "3";
        }

        #endregion

        #region Private
        private EightPortValvePositions _sv;
        /// <summary>
        /// StartFlush and StopFlush each read the current hardware position, not _sv, so they close
        /// the same valves they opened only if that position is the same at both calls.
        /// </summary>
        private void StartFlush()
        {
            if (Instrument.Instrument7200.RotaryValveController.StreamSelectValvePosition == EightPortValvePositions.Ten)
            {
                // GC Gas Dilute and Rough Strip
                Valves.M1BakeOut = true;
                Valves.M2DesorbIn = true;
                Valves.CtsPumpIsoValve = true;
            }
            else
            {
                // 0.2 or 2.5 mL
                Valves.CtsPumpIsoValve = true; 
            }
        }
        private void StopFlush()
        {
            if (Instrument.Instrument7200.RotaryValveController.StreamSelectValvePosition == EightPortValvePositions.Ten)
            {
                // GC Gas Dilute and Rough Strip
                Valves.M1BakeOut = false;
                Valves.M2DesorbIn = false;
                Valves.CtsPumpIsoValve = false;
            }
            else
            {
                // 0.2 or 2.5 mL
                Valves.CtsPumpIsoValve = false; 
            }
        }
        #endregion

        #region Base Function Override

        protected override void UpdateCSVStepValues()
        {
            UpdateCSVItem("Duration", "0.2 mins");
            UpdateCSVItem("Trap1", string.Format("{0}", TrapStateTypes.Trapping));
            UpdateCSVItem("C2Trap", string.Format("{0}", TrapStateTypes.Trapping));
            UpdateCSVItem("GCSplitValve", ConvertTrueFalseToOnOff(true));
            UpdateCSVItem("C2Divert", ConvertTrueFalseToOnOff(true));
            UpdateCSVItem("M1BakeOut", ConvertTrueFalseToOnOff(true));
            UpdateCSVItem("M2DesorbIn", ConvertTrueFalseToOnOff(true));
            UpdateCSVItem("CtsPumpIsoValve", ConvertTrueFalseToOnOff(true));
        }

        protected override bool Start()
        {
            _sv = EightPortValvePositions.Two;
            if (KeepStreamSelectAt2Dot5) _sv = EightPortValvePositions.Ten;
            return base.Start();
        }

        /// <summary>
        /// Base Finish runs before the data record and valve shut-off; with M2 flush disabled it
        /// returns straight after, recording no end-of-step data.
        /// </summary>
        protected override bool Finish()
        {
            bool IsSuccess = base.Finish();
            if (!Method.IsM2FlushEnabled)
            {
                return IsSuccess;
            }
            RecordEndOfStepData();
            TurnOffAllValves();
            // For a 7650 sample the loop valve is switched on after the shut-off, so that call
            // doesn't clear it.
            if (GetIs7650Sample()) Instrument.Instrument7650.Valves.LoopValve = true;
            return IsSuccess;
        }

        protected override void Tick()
        {
            if (!Method.IsM2FlushEnabled)
            {
                StopTimer();
                return;
            }
            Valves.GCSplitValve = true;
            // The bypass valve depends on the configured type: C2Divert for AC, DCCarrierBypass
            // otherwise; the same test picks the valve closed after the flush.
            if (Configuration.BypassValveType.IsAC()) Valves.C2Divert = true;
            else Valves.DCCarrierBypass = true;
            // Split valve and bypass are set before the valve positions are confirmed, so they
            // open even on ticks where positioning is still incomplete.
            if (!SetValvesAndGetSuccess(_sv, TrapValvePositions.M1M2, LoopValvePositions.Inline)) return;
            ControlAllTraps();
            // StartFlush is repeated on each tick inside the window; e.g. at 0.15 min the status
            // shows 0.15 of 0.2.
            if (Elapsed.TotalMinutes < 0.2)
            {
                StartFlush();
                SetStatusByMinutes("Flushing M2", Elapsed.TotalMinutes, 0.2);
            }
            else
            {
                Valves.GCSplitValve = false;
                if (Configuration.BypassValveType.IsAC()) Valves.C2Divert = false;
                else Valves.DCCarrierBypass = false;
                // Split valve, bypass and flush valves are closed on the same tick that ends the
                // step.
                StopFlush();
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
