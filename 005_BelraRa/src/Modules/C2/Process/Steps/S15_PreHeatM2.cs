/*
 * Heats trap 2 toward its preheat temperature and holds the C2F, C2 trap, water trap, rotary and
 * bulkhead zones at M2-preheat settings. Each Tick returns until the valve positions succeed. It
 * then runs ControlAllTraps and rewrites the rotary and bulkhead setpoints. While trap 2 is more
 * than 10 degrees below target, Tick keeps both desorb inlets open. Once trap 2 reaches that band,
 * CleanUp closes the inlets and the timer stops. Finish calls CleanUp again before turning off all
 * valves, so the inlets end closed whether the step ends normally or through Finish alone.
 */
namespace BelraRa.Modules.C2.Process.Steps
{
    using Belrador.IMS.Enums;
    using BelraRa.Infrastructure.Enums;
    using BelraRa.Models.Core.Base;
    using BelraRa.Modules.C2.Process.Parameters;

    /// <summary>
    /// Preheat the M2 trap with the M1 and M2 desorb inlet valves open until trap 2 is within 10 degrees of its preheat temperature.
    /// </summary>
    internal sealed class S15_PreHeatM2 : C2StepBase
    {
        #region Constructors

        public S15_PreHeatM2(CoreBase core, C2Parameters parameters)
            : base(core, parameters, "15")
        {
            this.Description = "Preheat M2";
        }

        #endregion Constructors

        #region Methods

        protected override void UpdateCSVStepValues()
        {
            this.UpdateCSVItem("Duration", "Until Trap 2 Setpoint - 10");
            this.UpdateCSV_IMSValvePositions(EightPortValvePositions.P8P0, TrapValvePositions.M1M2, LoopValvePositions.Inline);
            this.UpdateCSVItem("M1DesorbIn", this.ConvertTrueFalseToOnOff(true));
            this.UpdateCSVItem("M2DesorbIn", this.ConvertTrueFalseToOnOff(true));
            this.UpdateCSVItem("Fan2", this.ConvertTrueFalseToOnOff(false));
            this.UpdateCSVItem("C2TrapFan", this.ConvertTrueFalseToOnOff(false));
            this.UpdateCSVItem("C2FFan", this.ConvertTrueFalseToOnOff(false));
            this.UpdateCSVItem("Trap2", "preheat temp");
            this.UpdateCSVItem("C2Trap", "desorb temp");
            this.UpdateCSVItem("C2F", "preheat temp");
            this.UpdateCSVItem("BackRotary", "M2 preheat temp");
            this.UpdateCSVItem("M2BulkHead", "desorb temp");
            this.UpdateCSVItem("FrontRotary", "M2 preheat temp");
        }

        protected override bool Finish()
        {
            this.RecordEndOfStepData();
            this.CleanUp();
            this.Valves.TurnOffAllValves();
            return base.Finish();
        }

        protected override bool Start()
        {
            return base.Start();
        }

        protected override void Tick()
        {
            if (!this.SetValvesAndGetSuccess(EightPortValvePositions.P8P1, TrapValvePositions.M1M2, LoopValvePositions.Inline))
            {
                return;
            }

            this.ControlAllTraps();

            // These zones have no Control override, so each tick after a successful valve request
            // writes their setpoints again. Only the rotaries also get a heater maximum of 255.
            this.Instrument.Instrument7200.TemperatureZones.BackRotary.Controller.SetHeaterMax(255);
            this.Instrument.Instrument7200.TemperatureZones.BackRotary.Controller.SetSetpoint(this.Method.RotaryValveBlockM2PreheatTemperature);
            this.Instrument.Instrument7200.TemperatureZones.FrontRotary.Controller.SetHeaterMax(255);
            this.Instrument.Instrument7200.TemperatureZones.FrontRotary.Controller.SetSetpoint(this.Method.RotaryValveBlockM2PreheatTemperature);
            this.Instrument.Instrument7200.TemperatureZones.M1BulkHead.Controller.SetSetpoint(this.Method.BulkHead1M2PreheatTemperature);
            this.Instrument.Instrument7200.TemperatureZones.M2BulkHead.Controller.SetSetpoint(this.Method.BulkHead2DesorbTemperature);
            // With a Trap2PreheatTemperature of 200, ticks below 190 open both desorb inlets and
            // show trap 2's status. The first tick at 190 or above closes them and stops the
            // timer.
            if (this.Instrument.Instrument7200.TemperatureZones.Trap2.Value < this.Method.Trap2PreheatTemperature - 10)
            {
                // Both inlets are reopened on every heating tick rather than once, so a valve
                // closed elsewhere mid-step is set open again on the next tick.
                this.Valves.M1DesorbIn = true;
                this.Valves.M2DesorbIn = true;
                this.SetStatus($"Preheating M2 {this.Instrument.Instrument7200.TemperatureZones.Trap2.Status}");
                return;
            }

            this.CleanUp();
            this.StopTimer();
        }

        protected override void ControlC2FTrap()
        {
            this.Fans.C2FFan = false;
            this.Instrument.Instrument7200.TemperatureZones.C2F.Controller.SetHeaterMax(255);
            this.Instrument.Instrument7200.TemperatureZones.C2F.Controller.SetSetpoint(this.Method.C2FPreheatTemperature);
        }

        protected override void ControlC2Trap()
        {
            this.Fans.C2TrapFan = false;
            this.Instrument.Instrument7200.TemperatureZones.C2Trap.Controller.SetHeaterMax(200);
            this.Instrument.Instrument7200.TemperatureZones.C2Trap.Controller.SetSetpoint(this.Method.C2DesorbTemperature);
        }

        protected override void ControlTrap1()
        {
            this.Instrument.Instrument7200.TemperatureZones.Trap1.Controller.SetHeaterMax(0);
            this.Instrument.Instrument7200.TemperatureZones.Trap1.Controller.SetSetpoint(25);
        }

        protected override void ControlTrap2()
        {
            // Trap 2 is driven directly to its preheat temperature with the fan off, instead of
            // through ControlHeater2 as in the other steps here.
            this.Fans.Fan2 = false;
            this.Instrument.Instrument7200.TemperatureZones.Trap2.Controller.SetHeaterMax(255);
            this.Instrument.Instrument7200.TemperatureZones.Trap2.Controller.SetSetpoint(this.Method.Trap2PreheatTemperature);
        }

        protected override void ControlWaterTrap()
        {
            this.ControlWaterTrap(this.Method.WaterTrapTrappingTemperature, 25, 3, -1);
        }

        /// <summary>
        /// This closes both desorb inlet valves. It is called from Tick once trap 2 reaches its
        /// band and from Finish.
        /// </summary>
        private void CleanUp()
        {
            this.Valves.M1DesorbIn = false;
            this.Valves.M2DesorbIn = false;
        }

        #endregion Methods
    }
}
