/*
 * Holds the C2 trap at its desorb temperature and the water trap at its separation temperature
 * while flow continues through the water-split valve for a fixed time. The C2F zone is driven to
 * its C2 separation temperature. Start and Finish enable and disable the C2 trap setpoint alias,
 * and Finish also turns off all valves. Each Tick forces the three-way valve on and requests the
 * valve positions, returning until they succeed. It then runs ControlAllTraps and waits out
 * C2SeparationDuration minutes of elapsed time.
 */
namespace BelraRa.Modules.C2.Process.Steps
{
    using Belrador.IMS.Enums;
    using BelraRa.Infrastructure.Enums;
    using BelraRa.Models.Core.Base;
    using BelraRa.Modules.C2.Process.Parameters;

    /// <summary>
    /// Keep water trap at separation temperature, keep C2 trap at Desorb Temperature, split flow to water trap transfer line from C2 Trap
    /// to C2F
    /// </summary>
    internal sealed class S13D_C2Separation : C2StepBase
    {
        #region Constructors

        public S13D_C2Separation(CoreBase core, C2Parameters parameters)
            : base(core, parameters, "13D")
        {
            this.Description = "C2 Separation";
        }

        #endregion Constructors

        #region Methods

        protected override void UpdateCSVStepValues()
        {
            this.UpdateCSVItem("Duration", nameof(this.Method.C2SeparationDuration));
            this.UpdateCSV_IMSValvePositions(EightPortValvePositions.P8P0, TrapValvePositions.Ignore, LoopValvePositions.Inline);
            this.UpdateCSVItem("WtToC2F3Way", this.ConvertTrueFalseToOnOff(true));
            this.UpdateCSVItem("C2F", "separation temp");
        }

        protected override bool Finish()
        {
            this.RecordEndOfStepData();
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
            // The valve is set unconditionally here, unlike 13C, where a method flag can keep it
            // off.
            this.Valves.WtToC2F3Way = true;
            if (!this.SetValvesAndGetSuccess(EightPortValvePositions.P8P1, TrapValvePositions.M1M2, LoopValvePositions.Inline))
            {
                return;
            }

            this.ControlAllTraps();
            // For a separation duration of 5, the status updates on every tick until 5 elapsed
            // minutes, and the next tick stops the timer.
            if (this.Elapsed.TotalMinutes < this.Method.C2SeparationDuration)
            {
                this.SetStatusByMinutes("C2 Separation", this.Elapsed.TotalMinutes, this.Method.C2SeparationDuration);
                return;
            }

            this.StopTimer();
        }

        protected override void ControlWaterTrap()
        {
            this.ControlWaterTrap(this.Method.WaterTrapSeparationTemperature, 25, 3, -1);
        }

        protected override void ControlC2Trap()
        {
            this.Fans.C2TrapFan = false;
            this.Instrument.Instrument7200.TemperatureZones.C2Trap.Controller.SetHeaterMax(200);
            this.Instrument.Instrument7200.TemperatureZones.C2Trap.Controller.SetSetpoint(this.Method.C2DesorbTemperature + 2);
        }

        protected override void ControlC2FTrap()
        {
            // This uses 60 as the second argument, where the trapping steps pass 25 with the same
            // trapping-temperature call.
            this.ControlC2F(this.Method.C2FC2SeparationTemperature, 60, 3, -1);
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
