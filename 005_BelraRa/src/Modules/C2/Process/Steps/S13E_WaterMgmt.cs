/*
 * Holds the water trap at its water-vent temperature for WaterVentDuration minutes, with the
 * three-way valve off and the trap valves set to the M2M3 position. The C2 trap stays at its
 * desorb temperature through a setpoint alias enabled in Start. The C2F zone is kept at its C2
 * separation temperature. Each Tick returns early until the valve positions succeed, then runs
 * ControlAllTraps and compares elapsed minutes with the vent duration. Finish records end-of-step
 * data, disables the alias and turns off all valves.
 */
namespace BelraRa.Modules.C2.Process.Steps
{
    using Belrador.IMS.Enums;
    using BelraRa.Infrastructure.Enums;
    using BelraRa.Models.Core.Base;
    using BelraRa.Modules.C2.Process.Parameters;

    internal sealed class S13E_WaterMgmt : C2StepBase
    {
        #region Constructors

        public S13E_WaterMgmt(CoreBase core, C2Parameters parameters)
            : base(core, parameters, "13E")
        {
            this.Description = "WT Water Elimination";
        }

        #endregion Constructors

        #region Methods

        protected override void UpdateCSVStepValues()
        {
            this.UpdateCSVItem("Duration", $"{nameof(this.Method.WaterVentDuration)}");
            this.UpdateCSV_IMSValvePositions(EightPortValvePositions.P8P0, TrapValvePositions.M2M3, LoopValvePositions.Ignore);
            this.UpdateCSVItem("WtToC2F3Way", this.ConvertTrueFalseToOnOff(false));
            this.UpdateCSVItem("WaterTrapFan", this.ConvertTrueFalseToOnOff(false));
            this.UpdateCSVItem("WaterTrap", "H2O vent temp");
            this.UpdateCSVItem("C2F", "trapping temp");
        }

        protected override bool Finish()
        {
            this.RecordEndOfStepData();
            // Finish disables the C2 alias so it does not stay active when the step ends.
            this.Instrument.Instrument7200.TemperatureZones.C2Trap.Controller.DisableSetpointAlias();
            this.TurnOffAllValves();
            return base.Finish();
        }

        protected override bool Start()
        {
            this.Instrument.Instrument7200.TemperatureZones.C2Trap.Controller.EnableSetpointAlias();
            this.Instrument.Instrument7200.TemperatureZones.C2Trap.Controller.SetSetpointAlias(this.Method.C2DesorbTemperature);
            return base.Start();
        }

        protected override void Tick()
        {
            // The valve is set before the position request, so it is applied even on ticks that
            // return early.
            this.Valves.WtToC2F3Way = false;
            if (!this.SetValvesAndGetSuccess(EightPortValvePositions.P8P1, TrapValvePositions.M2M3, LoopValvePositions.Inline))
            {
                return;
            }

            this.ControlAllTraps();
            // For a vent duration of 3, ticks before 3.0 elapsed minutes update the "H2O
            // Management" status, and the first tick at or after 3.0 stops the timer.
            if (this.Elapsed.TotalMinutes < this.Method.WaterVentDuration)
            {
                this.SetStatusByMinutes("H2O Management", this.Elapsed.TotalMinutes, this.Method.WaterVentDuration);
                return;
            }

            this.StopTimer();
        }

        protected override void ControlC2FTrap()
        {
            this.ControlC2F(this.Method.C2FC2SeparationTemperature, 60, 3, -1);
        }

        protected override void ControlWaterTrap()
        {
            this.Instrument.Instrument7200.Fans.WaterTrapFan = false;
            this.Instrument.Instrument7200.TemperatureZones.WaterTrap.Controller.SetHeaterMax(255);
            // Unlike the steps that call ControlWaterTrap with a temperature and three further
            // numbers, this sets the fan, heater maximum and setpoint directly.
            this.Instrument.Instrument7200.TemperatureZones.WaterTrap.Controller.SetSetpoint(this.Method.WaterTrapWaterVentTemperature);
        }

        protected override void ControlC2Trap()
        {
            this.Fans.C2TrapFan = false;
            this.Instrument.Instrument7200.TemperatureZones.C2Trap.Controller.SetHeaterMax(200);
            this.Instrument.Instrument7200.TemperatureZones.C2Trap.Controller.SetSetpoint(this.Method.C2DesorbTemperature + 2);
        }

        protected override void ControlTrap1()
        {
            this.Fans.Fan1 = false;
            this.Instrument.Instrument7200.TemperatureZones.Trap1.Controller.SetHeaterMax(255);
            this.Instrument.Instrument7200.TemperatureZones.Trap1.Controller.SetSetpoint(this.Method.Trap1DesorbTemperature);
        }

        protected override void ControlTrap2()
        {
            this.ControlHeater2(this.Method.Trap2M1M2Temperature - 10, 25, -3, 1);
        }

        #endregion Methods
    }
}
