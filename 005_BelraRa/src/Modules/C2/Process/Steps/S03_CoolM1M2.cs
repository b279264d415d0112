/*
 * C2-module version of the Trap 1 and C2 trap cool-down step. The valve choice, cooling checks and
 * Finish match the C117 step 3, but the trap controls call the two-argument helpers and
 * ControlC2F, and the CSV records only the duration. Start fixes the stream-select position. Each
 * Tick waits for the valves, drives the traps, then reports the warmer trap until both are near
 * setpoint.
 */
using System;
using Belrador.IMS.Enums;
using Belrador.SL2.Controllers;
using BelraRa.Infrastructure.Enums;
using BelraRa.Models.Core.Base;
using BelraRa.Modules.C2.Process.Parameters;

namespace BelraRa.Modules.C2.Process.Steps
{
    internal sealed class S03_CoolM1M2 : C2StepBase
    {
        /// <summary>
        /// Set in Start and reapplied each Tick.
        /// </summary>
        EightPortValvePositions _sv;

        public S03_CoolM1M2(CoreBase core, C2Parameters parameters) : base(core, parameters, "3")
        {
            Description = "Cool Trap 1 and C2 Trap";
            IsTimeOutEnabled = false;
        }

        protected override void UpdateCSVStepValues()
        {
            UpdateCSVItem("Duration", "Until setpoint reached");
        }

        protected override bool Start()
        {
            _sv = EightPortValvePositions.Pos2_FWD_Undo_MFC_Flush;
            // Pos10_FWD_Normal replaces the flush position when KeepStreamSelectAt2Dot5 is set.
            if (KeepStreamSelectAt2Dot5) _sv = EightPortValvePositions.Pos10_FWD_Normal;
            return base.Start();
        }

        protected override bool Finish()
        {
            RecordEndOfStepData();
            TurnOffAllValves(false);
            // Stamps the step 3 end time on the sequence item after the valves are off.
            Parameters.SequenceItem.Step3End = DateTime.Now;
            if (GetIs7650Sample()) Instrument.Instrument7650.Valves.LoopValve = true;
            return base.Finish();
        }

        protected override void Tick()
        {
            // A failed valve move ends this tick before any trap control.
            if (!SetValvesAndGetSuccess(_sv, TrapValvePositions.M1M2, LoopValvePositions.Inline)) return;
            ControlAllTraps();

            // Cooling continues while value >= setpoint + 5. With a setpoint of -20 the bound is
            // -15, so Trap 1 at -10 shows its status, while -16 lets the C2 trap be checked. When
            // both pass, StopTimer is called.
            if (Method.Trap1TrappingTemperature + 5 <= Instrument.Instrument7200.TemperatureZones.Trap1.Value)
            {
                SetStatusByTemperature("Cooling Trap 1",
                    Instrument.Instrument7200.TemperatureZones.Trap1.Value,
                    Instrument.Instrument7200.TemperatureZones.Trap1.Setpoint);
            }
            else if (Method.C2TrappingTemperature + 5 <= Instrument.Instrument7200.TemperatureZones.C2Trap.Value)
            {
                SetStatusByTemperature("Cooling C2 Trap",
                    Instrument.Instrument7200.TemperatureZones.C2Trap.Value,
                    Instrument.Instrument7200.TemperatureZones.C2Trap.Setpoint);
            }
            else StopTimer();
        }

        protected override void ControlTrap1()
        {
            ControlHeater1(Method.Trap1TrappingTemperature, 25);
        }

        protected override void ControlTrap2()
        {
            ControlHeater2(Method.Trap2TrappingTemperature, 25);
        }

        protected override void ControlC2Trap()
        {
            ControlC2Trap(Method.C2TrappingTemperature, 65);
        }

        protected override void ControlC2FTrap()
        {
            ControlC2F(Method.C2FTrappingTemperature, 25);
        }

        protected override void ControlWaterTrap()
        {
            ControlWaterTrap(Method.WaterTrapTrappingTemperature, 25);
        }
    }
}
