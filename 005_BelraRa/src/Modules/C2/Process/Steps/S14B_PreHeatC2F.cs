/*
 * Preheats the C2F zone for C2FPreheatDuration minutes while setting rotary-valve and bulkhead
 * temperatures for the M2 stage. Each Tick returns until the valve positions succeed. It then runs
 * ControlAllTraps and writes the back and front rotary and both bulkhead setpoints again.
 * Throughout the step both desorb inlet valves are held closed. CleanUp closes them once the
 * duration ends and again in Finish, so they end closed on either exit path. No setpoint alias is
 * used.
 */
namespace BelraRa.Modules.C2.Process.Steps
{
    using Belrador.IMS.Enums;
    using BelraRa.Infrastructure.Enums;
    using BelraRa.Models.Core.Base;
    using BelraRa.Modules.C2.Process.Parameters;

    internal sealed class S14B_PreHeatC2F : C2StepBase
    {
        #region Constructors

        public S14B_PreHeatC2F(CoreBase core, C2Parameters parameters)
            : base(core, parameters, "14B")
        {
            // The group id "15" differs from the step id "14B".
            this.GroupId = "15";
            this.Description = "Preheat C2F";
        }

        #endregion Constructors

        #region Methods

        protected override void UpdateCSVStepValues()
        {
            this.UpdateCSVItem("Duration", "Until C2F Preheat Duration");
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

            // These four zones have no Control override of their own, so they are set again on
            // every tick after the valves succeed. Only the two rotary zones also get a heater
            // maximum.
            this.Instrument.Instrument7200.TemperatureZones.BackRotary.Controller.SetHeaterMax(255);
            this.Instrument.Instrument7200.TemperatureZones.BackRotary.Controller.SetSetpoint(this.Method.RotaryValveBlockM2PreheatTemperature);
            this.Instrument.Instrument7200.TemperatureZones.FrontRotary.Controller.SetHeaterMax(255);
            this.Instrument.Instrument7200.TemperatureZones.FrontRotary.Controller.SetSetpoint(this.Method.RotaryValveBlockM2PreheatTemperature);
            this.Instrument.Instrument7200.TemperatureZones.M1BulkHead.Controller.SetSetpoint(this.Method.BulkHead1M2PreheatTemperature);
            this.Instrument.Instrument7200.TemperatureZones.M2BulkHead.Controller.SetSetpoint(this.Method.BulkHead2DesorbTemperature);
            // With a preheat duration of 4, every tick before 4.0 minutes closes both desorb
            // inlets and reports progress. The first tick at or after 4.0 runs CleanUp and stops
            // the timer.
            if (this.Elapsed.TotalMinutes < this.Parameters.Method.C2FPreheatDuration)
            {
                this.Valves.M1DesorbIn = false;
                this.Valves.M2DesorbIn = false;
                this.SetStatusByMinutes("Preheating C2F", this.Elapsed.TotalMinutes, this.Parameters.Method.C2FPreheatDuration);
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
            // This setpoint is exactly C2DesorbTemperature, without the +2 offset used in steps
            // 13B through 13E.
            this.Instrument.Instrument7200.TemperatureZones.C2Trap.Controller.SetSetpoint(this.Method.C2DesorbTemperature);
        }

        protected override void ControlTrap1()
        {
            // A heater maximum of 0 with a setpoint of 25 holds trap 1 unheated, where the earlier
            // steps drove it to its desorb temperature.
            this.Instrument.Instrument7200.TemperatureZones.Trap1.Controller.SetHeaterMax(0);
            this.Instrument.Instrument7200.TemperatureZones.Trap1.Controller.SetSetpoint(25);
        }

        protected override void ControlTrap2()
        {
            this.ControlHeater2(this.Method.Trap2M1M2Temperature - 10, 25, -3, 1);
        }

        protected override void ControlWaterTrap()
        {
            this.ControlWaterTrap(this.Method.WaterTrapTrappingTemperature, 25, 3, -1);
        }

        /// <summary>
        /// This closes both desorb inlet valves. It is called from Tick when the duration ends and
        /// from Finish.
        /// </summary>
        private void CleanUp()
        {
            this.Valves.M1DesorbIn = false;
            this.Valves.M2DesorbIn = false;
        }

        #endregion Methods
    }
}
