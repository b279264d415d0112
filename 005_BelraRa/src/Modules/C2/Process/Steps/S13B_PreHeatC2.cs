/*
 * Heats the C2 trap until it reads close to its preheat temperature while the other trap zones are
 * held at fixed settings. Start points the C2 trap controller's setpoint alias at the preheat
 * temperature, and Finish disables that alias again before turning off all valves, so the two must
 * stay paired. Each Tick first requests the valve positions and does nothing more until that
 * succeeds. It then runs ControlAllTraps, and the Control overrides below give this step's setting
 * for each zone.
 */
namespace BelraRa.Modules.C2.Process.Steps
{
    using Belrador.IMS.Enums;
    using BelraRa.Infrastructure.Enums;
    using BelraRa.Models.Core.Base;
    using BelraRa.Modules.C2.Process.Parameters;

    internal sealed class S13B_PreHeatC2 : C2StepBase
    {
        #region Constructors

        public S13B_PreHeatC2(CoreBase core, C2Parameters parameters)
            : base(core, parameters, "13B")
        {
            this.Description = "Preheat C2 Trap";
        }

        #endregion Constructors

        #region Methods

        protected override void UpdateCSVStepValues()
        {
            this.UpdateCSVItem("Duration", "Until setpoint reached");
            this.UpdateCSV_IMSValvePositions(EightPortValvePositions.P8P0, TrapValvePositions.M1M2, LoopValvePositions.Off);
            this.UpdateCSVItem("C2TrapFan", $"{this.ConvertTrueFalseToOnOff(false)}");
            this.UpdateCSVItem("C2Trap", "preheat temp");
        }

        protected override bool Finish()
        {
            this.RecordEndOfStepData();
            this.Instrument.Instrument7200.TemperatureZones.C2Trap.Controller.DisableSetpointAlias();
            this.Valves.TurnOffAllValves();
            return base.Finish();
        }

        protected override bool Start()
        {
            this.Instrument.Instrument7200.TemperatureZones.C2Trap.Controller.EnableSetpointAlias();
            this.Instrument.Instrument7200.TemperatureZones.C2Trap.Controller.SetSetpointAlias(this.Method.C2PreheatTemperature);
            return base.Start();
        }

        protected override void Tick()
        {
            if (!this.SetValvesAndGetSuccess(EightPortValvePositions.P8P1, TrapValvePositions.M1M2, LoopValvePositions.Off))
            {
                return;
            }

            this.ControlAllTraps();

            // The step ends 10 degrees short of the target. With a preheat temperature of 100,
            // readings below 90 keep the status message updating; the first tick at 90 or above
            // calls StopTimer.
            if (this.Instrument.Instrument7200.TemperatureZones.C2Trap.Value < this.Method.C2PreheatTemperature - 10)
            {
                this.SetStatus($"Preheating C2 Trap {this.Instrument.Instrument7200.TemperatureZones.C2Trap.Status}");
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
            // The setpoint sits 2 degrees above the preheat target, for example 102 for a target
            // of 100, while Tick's exit test uses target minus 10.
            this.Instrument.Instrument7200.TemperatureZones.C2Trap.Controller.SetSetpoint(this.Method.C2PreheatTemperature + 2);
        }

        protected override void ControlTrap1()
        {
            this.Fans.Fan1 = false;
            this.Instrument.Instrument7200.TemperatureZones.Trap1.Controller.SetHeaterMax(255);
            this.Instrument.Instrument7200.TemperatureZones.Trap1.Controller.SetSetpoint(this.Method.Trap1DesorbTemperature);
        }

        protected override void ControlTrap2()
        {
            // For a Trap2M1M2Temperature of 150 the first argument is 140. The same call appears
            // in every step that hands trap 2 to ControlHeater2.
            this.ControlHeater2(this.Method.Trap2M1M2Temperature - 10, 25, -3, 1);
        }

        #endregion Methods
    }
}
