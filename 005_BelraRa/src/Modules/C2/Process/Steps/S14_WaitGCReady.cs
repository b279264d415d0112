/*
 * Holds all traps at fixed temperatures and, depending on a method option, waits until the GC
 * reports ready before the step ends. The constructor takes the step's time limit from the
 * configuration's GCWaitTimeOut. Start raises a finished event for step group "13" before
 * starting. If the time limit is reached, OnTimeOut finishes the step, turns off all fans and
 * raises an error that includes the minutes waited. Tick sets no valve positions, unlike the
 * preceding steps.
 */
namespace BelraRa.Modules.C2.Process.Steps
{
    using System;
    using Belrador.IMS.Enums;
    using BelraRa.Infrastructure.Enums;
    using BelraRa.Models.Core.Base;
    using BelraRa.Modules.C2.Process.Parameters;

    /// <summary>
    /// Waits until the GC reports ready while the traps are held at their temperatures, then records the wait duration.
    /// </summary>
    internal sealed class S14_WaitGCReady : C2StepBase
    {
        #region Constructors

        public S14_WaitGCReady(CoreBase core, C2Parameters parameters)
            : base(core, parameters, "14")
        {
            this.Description = "Wait for GC Ready";
            this.TimeOutMinutes = this.Configuration.GCWaitTimeOut;
        }

        #endregion Constructors

        #region Methods

        protected override void UpdateCSVStepValues()
        {
            this.UpdateCSVItem("Time Out Duration", nameof(this.Configuration.GCWaitTimeOut));
            this.UpdateCSVItem("Duration", "Until GC Ready");
            this.UpdateCSVItem("Trap1", "25");
            this.UpdateCSVItem("Trap2", "M1M2 temp - 10");
            this.UpdateCSVItem("M1BulkHead", "M2 preheat temp");
        }

        protected override bool Start()
        {
            // The id "13" is passed as a string and is raised before base.Start runs.
            this.RaiseStepFinished("13");
            return base.Start();
        }

        protected override bool Finish()
        {
            this.RecordEndOfStepData();
            this.TurnOffAllValves();
            return base.Finish();
        }

        protected override void OnTimeOut()
        {
            base.OnTimeOut();
            // Finish records end-of-step data and turns off all valves. Fans are turned off only
            // on this timeout path.
            this.Finish();
            this.TurnOffAllFans();
            // With a timeout of 10 and 10.0312 minutes since TimerStartTime, the message reads "GC
            // Time Out 10.03 (10.00)".
            string message = $"GC Time Out {DateTime.Now.Subtract(this.TimerStartTime).TotalMinutes.ToString("N2")} ({this.Configuration.GCWaitTimeOut.ToString("N2")})";
            this.SetError(message, true);
        }

        protected override void ControlC2FTrap()
        {
            this.ControlC2F(this.Method.C2FTrappingTemperature, 25, 3, -1);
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
            this.ControlHeater2(this.Method.Trap2M1M2Temperature - 10, 25, -3, 1);
        }

        protected override void ControlWaterTrap()
        {
            this.ControlWaterTrap(this.Method.WaterTrapTrappingTemperature, 25, 3, -1);
        }

        protected override void Tick()
        {
            this.Instrument.Instrument7200.TemperatureZones.M1BulkHead.Controller.SetSetpoint(this.Method.BulkHead1M2PreheatTemperature);
            this.ControlAllTraps();

            // Only the Step14 option waits here. With any other option the first tick stops the
            // timer without checking the GC and without recording a wait duration.
            if (this.Method.GCReadyWaitOption == GCReadyWaitOption.Step14)
            {
                if (!this.IsGCReady())
                {
                    this.SetStatus($"Waiting for GC Ready {this.Elapsed.TotalMinutes.ToString("N2")}");
                    return;
                }

                // The elapsed minutes are rounded to two places, so 3.14159 is stored as 3.14.
                this.SequenceItem.GCWaitDurationInTotalMinutes = Math.Round(this.Elapsed.TotalMinutes, 2);
            }

            this.StopTimer();
        }

        #endregion Methods
    }
}
