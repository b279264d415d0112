/*
 * Brings the water trap up to its preheat temperature and then holds it there for a set number of
 * minutes, with both the C2 trap and the water trap driven through setpoint aliases. Start enables
 * both aliases, and Finish disables both and turns off all valves. Each Tick keeps the three-way
 * valve off and requests the valve positions, returning until they succeed. It then runs
 * ControlAllTraps and moves through two gates: a temperature gate, then a hold timer kept in a
 * private field. The hold is counted from when the temperature gate first passes, not from the
 * start of the step.
 */
namespace BelraRa.Modules.C2.Process.Steps
{
    using System;
    using Belrador.IMS.Enums;
    using BelraRa.Infrastructure.Enums;
    using BelraRa.Models.Core.Base;
    using BelraRa.Modules.C2.Process.Parameters;

    /// <summary>
    /// Preheat the water trap, then hold it at the preheat temperature for the preheat hold duration.
    /// </summary>
    internal sealed class S13E1_PreheatWT : C2StepBase
    {
        #region Fields

        /// <summary>
        /// This stays null until the first tick on which the water trap reads within 5 degrees of
        /// its preheat temperature. It is then set once, from wall-clock time. Nothing in this
        /// class clears it.
        /// </summary>
        private DateTime? _PreheatHoldStartTime;

        #endregion Fields

        #region Constructors

        public S13E1_PreheatWT(CoreBase core, C2Parameters parameters)
            : base(core, parameters, "13E1")
        {
            // The group id differs from the step id "13E1" passed to the base constructor.
            this.GroupId = "13F";
            this.Description = "Preheat WT";
        }

        #endregion Constructors

        #region Methods

        protected override void UpdateCSVStepValues()
        {
            this.UpdateCSVItem("Duration", nameof(this.Method.WaterTrapPreheatHoldDuration));
            this.UpdateCSV_IMSValvePositions(EightPortValvePositions.P8P1, TrapValvePositions.M2M3, LoopValvePositions.Off);
            this.UpdateCSVItem("WtToC2F3Way", this.ConvertTrueFalseToOnOff(false));
            this.UpdateCSVItem("WaterTrapFan", this.ConvertTrueFalseToOnOff(false));
            this.UpdateCSVItem("WaterTrap", "preheat temp");
            this.UpdateCSVItem("C2F", "trapping temp");
        }

        protected override bool Finish()
        {
            this.RecordEndOfStepData();
            this.Instrument.Instrument7200.TemperatureZones.C2Trap.Controller.DisableSetpointAlias();
            this.Instrument.Instrument7200.TemperatureZones.WaterTrap.Controller.DisableSetpointAlias();
            this.TurnOffAllValves();
            return base.Finish();
        }

        protected override bool Start()
        {
            this.Instrument.Instrument7200.TemperatureZones.C2Trap.Controller.EnableSetpointAlias();
            this.Instrument.Instrument7200.TemperatureZones.C2Trap.Controller.SetSetpointAlias(this.Method.C2DesorbTemperature);

            this.Instrument.Instrument7200.TemperatureZones.WaterTrap.Controller.EnableSetpointAlias();
            this.Instrument.Instrument7200.TemperatureZones.WaterTrap.Controller.SetSetpointAlias(this.Method.WaterTrapPreheatTemperature);

            return base.Start();
        }

        protected override void Tick()
        {
            this.Valves.WtToC2F3Way = false;

            if (!this.SetValvesAndGetSuccess(EightPortValvePositions.P8P1, TrapValvePositions.M2M3, LoopValvePositions.Off))
            {
                return;
            }

            this.ControlAllTraps();

            // With a preheat temperature of 120, ticks below 115 only report temperature progress.
            // If the reading later falls below 115 after the hold has started, the tick returns
            // here while the stored hold start time keeps aging.
            if (this.Instrument.Instrument7200.TemperatureZones.WaterTrap.Value < this.Method.WaterTrapPreheatTemperature - 5)
            {
                this.SetStatusByTemperature("Preheat WT", this.Instrument.Instrument7200.TemperatureZones.WaterTrap.Value, this.Method.WaterTrapPreheatTemperature);
                return;
            }

            if (!this._PreheatHoldStartTime.HasValue)
            {
                this._PreheatHoldStartTime = System.DateTime.Now;
            }

            // With a hold duration of 2 and a hold start at 10:00:00, a tick at 10:01:30 gives 1.5
            // and reports progress. A tick at 10:02:00 or later stops the timer.
            double elapsedPreheatHold = System.DateTime.Now.Subtract(this._PreheatHoldStartTime.Value).TotalMinutes;
            if (elapsedPreheatHold < this.Method.WaterTrapPreheatHoldDuration)
            {
                this.SetStatusByMinutes("Preheat WT Hold", elapsedPreheatHold, this.Method.WaterTrapPreheatHoldDuration);
                return;
            }

            this.StopTimer();
        }

        protected override void ControlC2FTrap()
        {
            this.ControlC2F(this.Method.C2FC2SeparationTemperature, 60, 3, -1);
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

        protected override void ControlWaterTrap()
        {
            this.Instrument.Instrument7200.Fans.WaterTrapFan = false;
            this.Instrument.Instrument7200.TemperatureZones.WaterTrap.Controller.SetHeaterMax(255);
            // The setpoint is 15 degrees above the preheat temperature, for example 135 for 120,
            // while Tick treats 115 as reached.
            this.Instrument.Instrument7200.TemperatureZones.WaterTrap.Controller.SetSetpoint(this.Method.WaterTrapPreheatTemperature + 15);
        }

        #endregion Methods
    }
}
