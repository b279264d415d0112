/*
 * Cool-down step that keeps the valves in a trapping layout and drives every trap toward its
 * method trapping temperature until Trap 1 and then the C2 trap are close enough. Start picks the
 * stream-select position once. Each Tick reapplies that valve set, runs the trap controls and
 * reports whichever trap is still too warm. Finish records data, shuts the valves and stamps the
 * Step 3 end time.
 */
using System;
using Belrador.IMS.Enums;
using Belrador.SL2.Controllers;
using BelraRa.Infrastructure.Enums;
using BelraRa.Models.Core.Base;
using BelraRa.Modules.C117.Process.Parameters;

namespace BelraRa.Modules.C117.Process.Steps
{
    internal sealed class S03_CoolM1M2 : C117StepBase
    {
        /// <summary>
        /// Stream-select position chosen in Start and reused on every Tick.
        /// </summary>
        EightPortValvePositions _sv;

        public S03_CoolM1M2(CoreBase core, C117Parameters parameters) : base(core, parameters, "3")
        {
            Description = "Cool Trap 1 and C2 Trap";
            // Timeout is off, matching the CSV duration "Until setpoint reached".
            IsTimeOutEnabled = false;
        }

        protected override void UpdateCSVStepValues()
        {
            UpdateCSVItem("Duration", "Until setpoint reached");
            UpdateCSVItem("Trap1", "cooling temp");
            UpdateCSVItem("C2Trap", "cooling temp");
        }

        protected override bool Start()
        {
            _sv = EightPortValvePositions.Pos2_FWD_Undo_MFC_Flush;
            // KeepStreamSelectAt2Dot5 replaces the flush position with Pos10_FWD_Normal.
            if (KeepStreamSelectAt2Dot5) _sv = EightPortValvePositions.Pos10_FWD_Normal;
            return base.Start();
        }

        protected override bool Finish()
        {
            RecordEndOfStepData();
            TurnOffAllValves(false);
            Parameters.SequenceItem.Step3End = DateTime.Now;
            // For a 7650 sample the loop valve is switched on after all valves were turned off.
            if (GetIs7650Sample()) Instrument.Instrument7650.Valves.LoopValve = true;
            return base.Finish();
        }

        protected override void Tick()
        {
            // Until the valves report their positions, nothing else runs this tick.
            if (!SetValvesAndGetSuccess(_sv, TrapValvePositions.M1M2, LoopValvePositions.Inline)) return;
            ControlAllTraps();

            // Trap 1 is checked first and the C2 trap only once Trap 1 is cool. A trap is still
            // cooling while its value is at least setpoint + 5: a setpoint of -30 gives a bound of
            // -25, so -20 keeps cooling and -26 moves on.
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
            ControlHeater2(Method.Trap2TrappingTemperature, 25, 3, -1);
        }

        protected override void ControlC2Trap()
        {
            // The C2 trap passes 65 where the other traps pass 25.
            ControlC2Trap(Method.C2TrappingTemperature, 65);
        }

        protected override void ControlC2FTrap()
        {
            ControlC2FTrap(Method.C2FTrappingTemperature, 25, 3, -1);
        }

        protected override void ControlWaterTrap()
        {
            ControlWaterTrap(Method.WaterTrapTrappingTemperature, 25, 3, -1);
        }
    }
}
