/*
 * Step 17 runs the injection, with two time bases. _GCStartTimer counts seconds from the first
 * tick where the valves are set. Elapsed counts minutes for the step as a whole. A tick passes
 * through three phases in order: C2 preheat, ultra lights injection with C2FCarrier on, and M2
 * injection. The step ends by stopping the GC and the timer once InjectionDuration is reached. A
 * timeout of InjectionDuration plus 5 minutes, with a floor of 5, turns an overrun into an error.
 */
using Belrador.Common.Utils;
using Belrador.IMS.Enums;
using BelraRa.Infrastructure.Enums;
using BelraRa.Models.Core.Base;
using BelraRa.Modules.C2.Process.Parameters;
using System;

namespace BelraRa.Modules.C2.Process.Steps
{
    internal sealed class S17_Inject : C2StepBase
    {
        /// <summary>
        /// Started on the first tick where the valves succeed, and not restarted on later ticks
        /// while it is still running.
        /// </summary>
        private readonly BelradorStopwatch _GCStartTimer = new BelradorStopwatch();

        public S17_Inject(CoreBase core, C2Parameters parameters) : base(core, parameters, "17")
        {
            this.GroupId = "17";
            this.Description = "M2 & Ultra Lights Injection";
            // For example, an InjectionDuration of 10 gives a timeout of 15. A value at or below 0
            // gives 5 or less, which the next line raises to 5.
            base.TimeOutMinutes = Math.Round(this.Method.InjectionDuration + 5, 2); // add a little extra time to the max method duration
            if (base.TimeOutMinutes < 5) base.TimeOutMinutes = 5;
        }
        protected override void UpdateCSVStepValues()
        {
            // The "Time Out Duration" item is written twice in this method.
            this.UpdateCSVItem("Time Out Duration", "InjectionDuration");
            this.UpdateCSV_IMSValvePositions(EightPortValvePositions.Position16, TrapValvePositions.M2M3, LoopValvePositions.Ignore);
            this.UpdateCSVItem("Time Out Duration", "duration + 5");
            this.UpdateCSVItem("GC Start", this.ConvertTrueFalseToOnOff(true));
            this.UpdateCSVItem("C2FCarrier", this.ConvertTrueFalseToOnOff(true));
            this.UpdateCSVItem("Trap2", "desorb temp");
            this.UpdateCSVItem("C2Trap", "desorb temp");
            this.UpdateCSVItem("C2F", "inject temp");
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
        protected override bool Finish()
        {
            // StopGC can run here under the Step17 option as well as at the end of Tick.
            if (this.Method.GCStartOption.Equals(GCStartOption.Step17))
                StopGC();
            RecordEndOfStepData();
            // The same order appears in 18 and 19: Four-type valves off, C2FCarrier set on, then
            // Six-type valves off.
            this.Valves.TurnOffValves(UnicardTypes.Four, false);
            this.Valves.C2FCarrier = true;
            this.Valves.TurnOffValves(UnicardTypes.Six, false);
            return base.Finish();
        }

        protected override void OnTimeOut()
        {
            // The base handling runs first, then the step's error message is set.
            base.OnTimeOut();
            this.SetError("Injection Time Out");
        }
        protected override void Tick()
        {
            if (!this.SetValvesAndGetSuccess(EightPortValvePositions.Position10, TrapValvePositions.M2M3, LoopValvePositions.Inline))
                return; 
            // InjectTime is recorded once, on the first successful tick, and kept on later ticks.
            if (!this.Parameters.SequenceItem.InjectTime.HasValue)
                this.Parameters.SequenceItem.InjectTime = DateTime.Now;
            if (this.Method.GCStartOption.Equals(GCStartOption.Step17))
                StartGC();
            if (!this._GCStartTimer.IsRunning)
                this._GCStartTimer.Restart();
            this.ControlAllTraps();
            this.Instrument.Instrument7200.TemperatureZones.M2BulkHead.Controller.SetSetpoint(this.Method.BulkHead2M2InjectTemperature);

            // The preheat phase uses the GC timer in seconds, so it can start later than the
            // step's Elapsed if the valve move took several ticks.
            if (this._GCStartTimer.Elapsed.TotalSeconds < this.Method.C2InjectDelaySeconds) // GC started and C2 delay
            {
                this.SetStatusBySeconds("C2 Preheat", this._GCStartTimer.Elapsed.TotalSeconds, this.Method.C2InjectDelaySeconds);
            }
            else if (
                        this.Elapsed.TotalMinutes - (this.Method.C2InjectDelaySeconds / 60.0) < this.Method.UltraLightsInjectionDuration)
            {
                Valves.C2FCarrier = true;
                this.SetStatusByMinutes("Ultra Lights Injection", this.Elapsed.TotalMinutes, this.Method.UltraLightsInjectionDuration);
            }
            else if (this.Elapsed.TotalMinutes < this.Method.InjectionDuration)
            {
                // This phase runs until Elapsed reaches InjectionDuration. It is measured from the
                // step start, not from the end of the ultra lights phase.
                this.SetStatusByMinutes("M2 Injection", this.Elapsed.TotalMinutes, this.Method.InjectionDuration);
            }
            else
            {
                // StopGC is called here whatever the GCStartOption is.
                this.StopGC();
                this.StopTimer();
            }
        }
    }
}
