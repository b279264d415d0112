/*
 * Step 16 holds Trap2 at its preheat temperature for Trap2PreheatDuration minutes before
 * injection. Each tick sets the valves to Position10, M1M2, Inline. Once they are set, it
 * reasserts the M2 bulkhead inject setpoint, runs trap control and checks elapsed minutes. In this
 * step Trap1 gets a heater limit of 0 and setpoint 25, C2F stays at its trapping temperature, and
 * the C2 trap is held at its desorb temperature.
 */
using Belrador.IMS.Enums;
using BelraRa.Infrastructure.Enums;
using BelraRa.Models.Core.Base;
using BelraRa.Modules.C2.Process.Parameters;

namespace BelraRa.Modules.C2.Process.Steps
{
    internal sealed class S16_M2Hold : C2StepBase
    {
        public S16_M2Hold(CoreBase core, C2Parameters parameters) : base(core, parameters, "16")
        {
            this.Description = "M2 & C2F Preheat Hold";
        }
        protected override void UpdateCSVStepValues()
        {
            this.UpdateCSVItem("Duration", "Trap2PreheatDuration");
            this.UpdateCSVItem("M2BulkHead", "M2 inject temp");
            this.UpdateCSVItem("M1DesorbIn", this.ConvertTrueFalseToOnOff(false));
            this.UpdateCSVItem("M2DesorbIn", this.ConvertTrueFalseToOnOff(false));
        }
        protected override bool Finish()
        {
            this.RecordEndOfStepData();
            this.Valves.TurnOffAllValves();
            return base.Finish();
        }

        protected override void ControlC2FTrap()
        {
            this.ControlC2F(this.Method.C2FTrappingTemperature, 25, 3);
        }
        protected override void ControlC2Trap()
        {
            this.Fans.C2TrapFan = false;
            this.Instrument.Instrument7200.TemperatureZones.C2Trap.Controller.SetHeaterMax(200);
            this.Instrument.Instrument7200.TemperatureZones.C2Trap.Controller.SetSetpoint(this.Method.C2DesorbTemperature);
        }
        protected override void ControlTrap1()
        {
            // A heater limit of 0 leaves Trap1 at setpoint 25 without heating power, the same
            // setting used in 17, 18 and 19.
            this.Instrument.Instrument7200.TemperatureZones.Trap1.Controller.SetHeaterMax(0);
            this.Instrument.Instrument7200.TemperatureZones.Trap1.Controller.SetSetpoint(25);
        }
        protected override void ControlTrap2()
        {
            this.Fans.Fan2 = false;
            this.Instrument.Instrument7200.TemperatureZones.Trap2.Controller.SetHeaterMax(255);
            this.Instrument.Instrument7200.TemperatureZones.Trap2.Controller.SetSetpoint(this.Method.Trap2PreheatTemperature);
        }
        protected override void ControlWaterTrap()
        {
            this.ControlWaterTrap(this.Method.WaterTrapTrappingTemperature, 25, 3);
        }

        protected override void Tick()
        {
            if (!this.SetValvesAndGetSuccess(EightPortValvePositions.Position10, TrapValvePositions.M1M2, LoopValvePositions.Inline))
                return;
            // The bulkhead setpoint is written on every successful tick, not once at the start.
            this.Instrument.Instrument7200.TemperatureZones.M2BulkHead.Controller.SetSetpoint(this.Method.BulkHead2M2InjectTemperature);
            this.ControlAllTraps();
            // For example, with Trap2PreheatDuration 1.5, status reads "M2 Preheat Hold 0.75
            // (1.50)" halfway through, and the timer stops at 1.5 minutes.
            if (this.Elapsed.TotalMinutes < this.Method.Trap2PreheatDuration)
            {
                this.SetStatus($"M2 Preheat Hold {this.Elapsed.TotalMinutes.ToString("N2")} ({this.Method.Trap2PreheatDuration.ToString("N2")})");
            }
            else
                this.StopTimer();
        }
    }
}
