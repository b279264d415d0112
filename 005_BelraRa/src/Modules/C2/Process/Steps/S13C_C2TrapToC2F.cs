/*
 * Moves material from the C2 trap toward the water trap/C2F line for a fixed number of minutes.
 * During the transfer the C2 trap is held at its desorb temperature through a setpoint alias,
 * which Start enables and Finish disables. Each Tick sets the water-split three-way valve from a
 * method flag and requests the valve positions, returning early until they succeed. It then runs
 * ControlAllTraps and compares the elapsed minutes with C2TrapToUltraLightsModuleTransferDuration.
 * Unlike 13B, Finish here does not call TurnOffAllValves.
 */
namespace BelraRa.Modules.C2.Process.Steps
{
    using Belrador.IMS.Enums;
    using BelraRa.Infrastructure.Enums;
    using BelraRa.Models.Core.Base;
    using BelraRa.Modules.C2.Process.Parameters;

    internal sealed class S13C_C2TrapToC2F : C2StepBase
    {
        #region Constructors

        public S13C_C2TrapToC2F(CoreBase core, C2Parameters parameters)
            : base(core, parameters, "13C")
        {
            this.Description = "C2 Trap to C2F Transfer";
        }

        #endregion Constructors

        #region Methods

        protected override void UpdateCSVStepValues()
        {
            // nameof writes the property's name into the CSV, not its number of minutes.
            this.UpdateCSVItem("Duration", $"{nameof(this.Method.C2TrapToUltraLightsModuleTransferDuration)}");
            this.UpdateCSV_IMSValvePositions(EightPortValvePositions.P8P1, TrapValvePositions.M1M2, LoopValvePositions.Flush);
            this.UpdateCSVItem("WtToC2F3Way", this.ConvertTrueFalseToOnOff(true));
            this.UpdateCSVItem("C2TrapFan", $"{this.ConvertTrueFalseToOnOff(false)}");
        }

        protected override bool Finish()
        {
            this.RecordEndOfStepData();
            this.Instrument.Instrument7200.TemperatureZones.C2Trap.Controller.DisableSetpointAlias();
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
            // The three-way valve follows the inverse of IsWaterSplitValveDisabledForC2Desorb and
            // is reapplied on every tick before the valve check. It is therefore set even on ticks
            // where SetValvesAndGetSuccess fails.
            if (this.Method.IsWaterSplitValveDisabledForC2Desorb)
            {
                this.Valves.WtToC2F3Way = false;
            }
            else
            {
                this.Valves.WtToC2F3Way = true;
            }

            if (!this.SetValvesAndGetSuccess(EightPortValvePositions.P8P1, TrapValvePositions.M1M2, LoopValvePositions.Flush))
            {
                return;
            }

            this.ControlAllTraps();

            // With a duration of 2, ticks at 0.5 or 1.9 minutes report progress and return; the
            // first tick at 2.0 minutes or later stops the timer.
            if (this.Elapsed.TotalMinutes < this.Method.C2TrapToUltraLightsModuleTransferDuration)
            {
                this.SetStatusByMinutes("C2 Trap Transfer to WT/C2F", this.Elapsed.TotalMinutes, this.Method.C2TrapToUltraLightsModuleTransferDuration);
                return;
            }

            this.StopTimer();
        }

        protected override void ControlC2FTrap()
        {
            this.ControlC2F(this.Method.C2FTrappingTemperature, 25, 3, -1);
        }

        protected override void ControlWaterTrap()
        {
            this.ControlWaterTrap(this.Method.WaterTrapTrappingTemperature, 25, 3, -1);
        }

        protected override void ControlC2Trap()
        {
            this.Fans.C2TrapFan = false;
            this.Instrument.Instrument7200.TemperatureZones.C2Trap.Controller.SetHeaterMax(200);
            // The setpoint is 2 degrees above C2DesorbTemperature, the same value the alias in
            // Start is given.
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
