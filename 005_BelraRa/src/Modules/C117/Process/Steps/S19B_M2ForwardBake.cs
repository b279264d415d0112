/*
 * Bake step that heats trap M2 to its bake-out temperature. The valves stay at the forward M1/M2
 * layout with loop flush, and Trap 1 and the C2 trap are held at 25 with heater max 0. Each Tick
 * reapplies the valve set, runs the trap controls and keeps M1DesorbIn and CtsPumpIsoValve open
 * until the method's forward bake time, in minutes, has passed. Finish records data and turns
 * every valve off.
 */
using Belrador.IMS.Enums;
using Belrador.SL2.Controllers;
using BelraRa.Infrastructure.Enums;
using BelraRa.Models.Core.Base;
using BelraRa.Modules.C117.Process.Parameters;

namespace BelraRa.Modules.C117.Process.Steps
{
    internal sealed class S19B_M2ForwardBake : C117StepBase
    {
        public S19B_M2ForwardBake(CoreBase core, C117Parameters parameters) 
            : base(core, parameters, "19B")
        {
            // Group "19" is shared with the M2 cool-down step.
            GroupId = "19";
            Description = "M2 Forward Bake";
        }
        protected override void UpdateCSVStepValues()
        {
            UpdateCSVItem("Duration", "M2 Forward Bake");
            UpdateCSV_IMSValvePositions(EightPortValvePositions.Pos10_FWD_Normal, TrapValvePositions.M1M2, LoopValvePositions.Flush);
            UpdateCSVItem("WtToC2F3Way", ConvertTrueFalseToOnOff(false));
            UpdateCSVItem("M1BakeOut", ConvertTrueFalseToOnOff(true));
            UpdateCSVItem("M1DesorbIn", ConvertTrueFalseToOnOff(true));
            UpdateCSVItem("M2DesorbIn", ConvertTrueFalseToOnOff(true));
            UpdateCSVItem("CtsPumpIsoValve", "ctrl");
        }

        protected override bool Finish()
        {
            RecordEndOfStepData();
            Valves.TurnOffAllValves();
            return base.Finish();
        }

        protected override void ControlC2FTrap()
        {
            ControlC2FTrap(25, 0 , 3, 3);
        }

        /// <summary>
        /// Fan off, heater max 0 and setpoint 25, the same as Trap 1 in this step.
        /// </summary>
        protected override void ControlC2Trap()
        {
            Fans.C2TrapFan = false;
            Instrument.Instrument7200.TemperatureZones.C2Trap.Controller.SetHeaterMax(0);
            Instrument.Instrument7200.TemperatureZones.C2Trap.Controller.SetSetpoint(25);
        }

        protected override void ControlTrap1()
        {
            Instrument.Instrument7200.TemperatureZones.Trap1.Controller.SetHeaterMax(0);
            Instrument.Instrument7200.TemperatureZones.Trap1.Controller.SetSetpoint(25);
        }

        /// <summary>
        /// Only Trap 2 gets heater max 255 and the bake-out setpoint.
        /// </summary>
        protected override void ControlTrap2()
        {
            Fans.Fan2 = false;
            Instrument.Instrument7200.TemperatureZones.Trap2.Controller.SetHeaterMax(255);
            Instrument.Instrument7200.TemperatureZones.Trap2.Controller.SetSetpoint(Method.Trap2BakeOutTemperature);
        }

        protected override void ControlWaterTrap()
        {
            ControlWaterTrap(Method.WaterTrapTrappingTemperature, 25, 3, -1);
        }

        protected override void Tick()
        {
            if (!SetValvesAndGetSuccess(EightPortValvePositions.Pos10_FWD_Normal,
                TrapValvePositions.M1M2, LoopValvePositions.Flush)) return;

            var desorbDuration = Method.M2ForwardBakeOutDuration;
            ControlAllTraps();

            // With a 10-minute duration, a tick at 9.5 minutes keeps baking; at 10.0 the two
            // valves close and StopTimer is called. A duration of 0 or less goes straight to that
            // branch.
            if (Elapsed.TotalMinutes < desorbDuration)
            {
                Valves.M1DesorbIn = true;
                Valves.CtsPumpIsoValve = true;
                SetStatusByMinutes("M2 Forward Bake", Elapsed.TotalMinutes, desorbDuration);
            }
            else
            {
                Valves.M1DesorbIn = false;
                Valves.CtsPumpIsoValve = false;
                StopTimer();
            }
        }
    }
}
