/*
 * Step 13H closes the water-trap-to-C2F three-way valve and lasts only until the valve positions
 * are set. On the first tick where SetValvesAndGetSuccess succeeds, it runs trap control once and
 * stops the timer. GroupId puts it in the same group as step 13G. Unlike 13F and 13G, it has no
 * Start override, so the C2 trap setpoint alias is not enabled here. The water trap returns to its
 * trapping temperature through the base ControlWaterTrap overload.
 */
using Belrador.IMS.Enums;
using BelraRa.Infrastructure.Enums;
using BelraRa.Models.Core.Base;
using BelraRa.Modules.C2.Process.Parameters;

namespace BelraRa.Modules.C2.Process.Steps
{
    internal sealed class S13H_StopWT2C2FTransfer : C2StepBase
    {
        public S13H_StopWT2C2FTransfer(CoreBase core, C2Parameters parameters) : base(core, parameters, "13H")
        {
            this.Description = "Stop WT to C2F Transfer Flow";
            this.GroupId = "13G";
        }

        protected override void UpdateCSVStepValues()
        {
            this.UpdateCSVItem("Duration", "until loop valve move finished");
            this.UpdateCSV_IMSValvePositions(EightPortValvePositions.Position16, TrapValvePositions.Ignore, LoopValvePositions.Off);
            this.UpdateCSVItem("WtToC2F3Way", this.ConvertTrueFalseToOnOff(false));
            this.UpdateCSVItem("WaterTrapFan", "ctrl");
            this.UpdateCSVItem("WaterTrap", "trapping temp");
        }
        protected override bool Finish()
        {
            this.RecordEndOfStepData();
            this.TurnOffAllValves(false, false);
            return base.Finish();
        }

        /// <summary>
        /// Ticks repeat only while the valve move is still in progress. Once it succeeds, this tick
        /// ends the step.
        /// </summary>
        protected override void Tick()
        {
            this.Valves.WtToC2F3Way = false;
            if (!this.SetValvesAndGetSuccess(EightPortValvePositions.Position10, TrapValvePositions.M2M3, LoopValvePositions.Off))
                return;
            this.ControlAllTraps();
            this.StopTimer();
        }
        protected override void ControlC2FTrap()
        {
            this.ControlC2F(this.Method.C2FTrappingTemperature, 25, 3);
        }
        protected override void ControlC2Trap()
        {
            this.Fans.C2TrapFan = false;
            this.Instrument.Instrument7200.TemperatureZones.C2Trap.Controller.SetHeaterMax(200);
            // The C2 trap setpoint is C2DesorbTemperature with no +2 offset, since no alias is
            // active in this step.
            this.Instrument.Instrument7200.TemperatureZones.C2Trap.Controller.SetSetpoint(this.Method.C2DesorbTemperature);
        }

        protected override void ControlTrap1()
        {
            this.Fans.Fan1 = false;
            this.Instrument.Instrument7200.TemperatureZones.Trap1.Controller.SetHeaterMax(255);
            this.Instrument.Instrument7200.TemperatureZones.Trap1.Controller.SetSetpoint(this.Method.Trap1DesorbTemperature);
        }

        protected override void ControlTrap2()
        {
            this.ControlHeater2(this.Method.Trap2M1M2Temperature - 10, 25, -3);
        }

        protected override void ControlWaterTrap()
        {
            // The water trap setpoint is the trapping temperature, replacing the desorb
            // temperature used in 13F and 13G.
            this.ControlWaterTrap(this.Method.WaterTrapTrappingTemperature, 25, 3);
        }
    }
}
