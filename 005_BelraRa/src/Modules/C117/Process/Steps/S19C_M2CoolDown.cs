/*
 * Cool-down step sharing group "19" with the M2 forward bake. It keeps the same valve layout and
 * holds Trap 1 and the C2 trap at 25 with heater max 0. It drives Trap 2 toward 25 and ends by
 * temperature rather than by time. Each Tick reapplies the valves, runs the trap controls and
 * calls StopTimer once Trap 2 reads 80 or less.
 */
using Belrador.IMS.Enums;
using Belrador.SL2.Controllers;
using BelraRa.Infrastructure.Enums;
using BelraRa.Models.Core.Base;
using BelraRa.Modules.C117.Process.Parameters;

namespace BelraRa.Modules.C117.Process.Steps
{
    internal sealed class S19C_M2CoolDown : C117StepBase
    {
        public S19C_M2CoolDown(CoreBase core, C117Parameters parameters) 
            : base(core, parameters, "19C")
        {
            GroupId = "19";
            Description = "M2 Cool Down";
        }

        protected override void UpdateCSVStepValues()
        {
            UpdateCSVItem("Duration", "M2 Cool Down");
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
            // Uses Valves.TurnOffAllValves directly, as the bake step does.
            Valves.TurnOffAllValves();
            return base.Finish();
        }

        protected override void ControlC2FTrap()
        {
            // The C2F trap gets 25 with the same extra arguments Trap 2 uses below.
            ControlC2FTrap(25, 0 , 3, 3);
        }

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

        protected override void ControlTrap2()
        {
            // Trap 2 now targets 25 instead of the bake-out temperature.
            ControlHeater2(25, 0, 3, 3);
        }

        protected override void ControlWaterTrap()
        {
            ControlWaterTrap(Method.WaterTrapTrappingTemperature, 25, 3, -1);
        }

        protected override void Tick()
        {
            if (!SetValvesAndGetSuccess(EightPortValvePositions.Pos10_FWD_Normal,
                TrapValvePositions.M1M2, LoopValvePositions.Flush)) return;
            ControlAllTraps();

            // Only a value strictly above 80 keeps waiting: 80.5 waits, while 80.0 stops the
            // timer. The threshold is fixed, not a method value.
            if (Instrument.Instrument7200.TemperatureZones.Trap2.Value > 80)
            {
                SetStatus("Waiting for M2 to be < 80C");
            }
            else StopTimer();
        }
    }
}
