/*
 * Step 13F heats the water trap to its desorb temperature and ends once the trap reading comes
 * within 10 degrees of that setpoint. Start enables the C2 trap setpoint alias, and Finish
 * disables it again. Each Tick first sets the valves and then calls ControlAllTraps. The Control*
 * overrides give this step's fan, heater limit and setpoint for each zone. When the method's GC
 * start option is Step13E1, the GC is started in Tick and stopped in Finish.
 */
using Belrador.IMS.Enums;
using BelraRa.Infrastructure.Enums;
using BelraRa.Models.Core.Base;
using BelraRa.Modules.C2.Process.Parameters;

namespace BelraRa.Modules.C2.Process.Steps
{
    internal sealed class S13F_DesorbWT : C2StepBase
    {
        public S13F_DesorbWT(CoreBase core, C2Parameters parameters) : base(core, parameters, "13F")
        {
            this.Description = "Desorb WT";
        }
        protected override void UpdateCSVStepValues()
        {
            this.UpdateCSVItem("Duration", "until setpoint reached");
            this.UpdateCSV_IMSValvePositions(EightPortValvePositions.Position16, TrapValvePositions.Ignore, LoopValvePositions.Off);
            this.UpdateCSVItem("WaterTrap", "desorb temp");
        }

        /// <summary>
        /// Stopping the GC here pairs with the StartGC call in Tick, which runs under the same
        /// Step13E1 option.
        /// </summary>
        protected override bool Finish()
        {
            if (this.Method.GCStartOption.Equals(GCStartOption.Step13E1))
                StopGC();
            this.RecordEndOfStepData();
            // Switches off the alias that Start enabled, so later steps only see the plain C2 trap
            // setpoint.
            this.Instrument.Instrument7200.TemperatureZones.C2Trap.Controller.DisableSetpointAlias();
            this.TurnOffAllValves(false, false);
            return base.Finish();
        }
        protected override bool Start()
        {
            // control these temps with inverted setpoint
            this.Instrument.Instrument7200.TemperatureZones.C2Trap.Controller.EnableSetpointAlias();
            this.Instrument.Instrument7200.TemperatureZones.C2Trap.Controller.SetSetpointAlias(this.Method.C2DesorbTemperature);
            return base.Start();
        }
        /// <summary>
        /// Tick is repeated until StopTimer is called. If SetValvesAndGetSuccess returns false, the
        /// tick ends before any trap control, and the next tick retries.
        /// </summary>
        protected override void Tick()
        {
            // The three-way valve is cleared on every tick, before the valve positions are
            // requested.
            this.Valves.WtToC2F3Way = false;
            if (!this.SetValvesAndGetSuccess(EightPortValvePositions.Position10, TrapValvePositions.M2M3, LoopValvePositions.Off))
                return;
            // StartGC is reached on every tick after the valves succeed, not just on the first
            // one.
            if (this.Method.GCStartOption.Equals(GCStartOption.Step13E1))
                StartGC();
            this.ControlAllTraps();
            // For example, with WaterTrapDesorbTemperature 250, a reading of 235 keeps the step
            // running and shows progress, while a reading of 240 or more stops the timer.
            if (this.Instrument.Instrument7200.TemperatureZones.WaterTrap.Value < (this.Method.WaterTrapDesorbTemperature - 10))
            {
                this.SetStatusByTemperature("Desorb WT", this.Instrument.Instrument7200.TemperatureZones.WaterTrap.Value, this.Method.WaterTrapDesorbTemperature);
            }
            else
                this.StopTimer();

        }
        protected override void ControlC2FTrap()
        {
            this.ControlC2F(this.Method.C2FTrappingTemperature, 25, 3);
        }

        protected override void ControlWaterTrap()
        {
            this.Instrument.Instrument7200.Fans.WaterTrapFan = false;
            // The water trap heats at heater limit 255 with its fan off, the same as Trap1 below.
            this.Instrument.Instrument7200.TemperatureZones.WaterTrap.Controller.SetHeaterMax(255);
            this.Instrument.Instrument7200.TemperatureZones.WaterTrap.Controller.SetSetpoint(this.Method.WaterTrapDesorbTemperature);
        }
        protected override void ControlC2Trap()
        {
            this.Fans.C2TrapFan = false;
            this.Instrument.Instrument7200.TemperatureZones.C2Trap.Controller.SetHeaterMax(200);
            // The real setpoint is set 2 above C2DesorbTemperature, while Start puts the alias at
            // C2DesorbTemperature itself.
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
            // Trap2 is driven through the base helper at 10 below the method's M1M2 temperature.
            this.ControlHeater2(this.Method.Trap2M1M2Temperature - 10, 25, -3);
        }
    }
}
