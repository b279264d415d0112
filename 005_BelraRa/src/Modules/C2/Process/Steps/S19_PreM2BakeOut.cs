/*
 * Step 19 bakes M2 before the flush on a fixed 15 s and 20 s schedule. Each tick first closes the
 * three-way valve and opens C2FCarrier, then sets the valves to Position10, M1M2, Inline. During
 * bake-out, M2DesorbIn and CtsPumpIsoValve are on. From 15 s the pump isolation valve is closed
 * for equilibration. At 20 s the M1 desorb, M1 bake-out and M2 desorb valves are switched on and
 * the timer is stopped.
 */
using Belrador.IMS.Enums;
using BelraRa.Infrastructure.Enums;
using BelraRa.Models.Core.Base;
using BelraRa.Modules.C2.Process.Parameters;

namespace BelraRa.Modules.C2.Process.Steps
{
    internal sealed class S19_PreM2BakeOut : C2StepBase
    {
        public S19_PreM2BakeOut(CoreBase core, C2Parameters parameters) : base(core, parameters, "19")
        {
            this.Description = "M2 Pre Flush Bake";
        }
        protected override void UpdateCSVStepValues()
        {
            this.UpdateCSVItem("Duration", "15 secs bake + 20 secs stabilize");
            this.UpdateCSV_IMSValvePositions(EightPortValvePositions.Position10, TrapValvePositions.M1M2, LoopValvePositions.Inline);
            this.UpdateCSVItem("WtToC2F3Way", this.ConvertTrueFalseToOnOff(false));
            this.UpdateCSVItem("M1BakeOut", this.ConvertTrueFalseToOnOff(true));
            this.UpdateCSVItem("M1DesorbIn", this.ConvertTrueFalseToOnOff(true));
            this.UpdateCSVItem("M2DesorbIn", this.ConvertTrueFalseToOnOff(true));
            this.UpdateCSVItem("CtsPumpIsoValve", "ctrl");
        }

        protected override bool Finish()
        {
            this.RecordEndOfStepData();
            this.Valves.TurnOffValves(UnicardTypes.Four, false);
            this.Valves.C2FCarrier = true;
            this.Valves.TurnOffValves(UnicardTypes.Six, false);
            return base.Finish();
        }

        protected override void ControlC2FTrap()
        {
            this.Fans.C2FFan = false;
            this.Instrument.Instrument7200.TemperatureZones.C2F.Controller.SetHeaterMax(255);
            this.Instrument.Instrument7200.TemperatureZones.C2F.Controller.SetSetpoint(this.Method.C2FInjectionTemperature);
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
            this.Fans.Fan2 = false;
            this.Instrument.Instrument7200.TemperatureZones.Trap2.Controller.SetHeaterMax(255);
            this.Instrument.Instrument7200.TemperatureZones.Trap2.Controller.SetSetpoint(this.Method.Trap2DesorbTemperature);
        }
        protected override void ControlWaterTrap()
        {
            this.ControlWaterTrap(this.Method.WaterTrapTrappingTemperature, 25, 3);
        }
        protected override void Tick()
        {
            // These two valve states are reapplied on every tick, including ticks where the valve
            // move is still pending.
            this.Valves.WtToC2F3Way = false;
            this.Valves.C2FCarrier = true;
            if (!this.SetValvesAndGetSuccess(EightPortValvePositions.Position10, TrapValvePositions.M1M2, LoopValvePositions.Inline))
                return;
            double bakeOutSeconds = 15;
            // Both limits are measured from the step start, so equilibration runs from 15 s to 20
            // s, which is 5 s long.
            double equilibrateSeconds = 20;
            if (this.Elapsed.TotalSeconds < bakeOutSeconds)
            {
                this.Valves.M2DesorbIn = true;
                this.Valves.CtsPumpIsoValve = true; // this will cause more heat buildup on M2 trap due to lower M1/M2 desorb flow
                this.SetStatus($"Pre M2 Bake Out. {this.Elapsed.TotalSeconds.ToString("N0")} ({bakeOutSeconds.ToString("N0")})");
            }
            else
            {
                // The pump isolation valve is cleared on every tick after 15 s.
                this.Valves.CtsPumpIsoValve = false;
                if (this.Elapsed.TotalSeconds < equilibrateSeconds)
                {
                    this.SetStatus($"Pre M2 Bake Out Equilibration. {this.Elapsed.TotalSeconds.ToString("N0")} ({equilibrateSeconds.ToString("N0")})");
                }
                else
                {
                    // These valves are switched on in the same tick that stops the timer, just
                    // before Finish turns off the Four-type and Six-type valve groups.
                    this.Valves.M1DesorbIn = true;
                    this.Valves.M1BakeOut = true;
                    this.Valves.M2DesorbIn = true;
                    this.StopTimer();
                }
            }
        }
    }
}
