/*
 * Holds the run until the GC reports ready while keeping all traps at their trapping temperatures.
 * The wait applies only when the method's GCReadyWaitOption is Step2; with any other option the
 * first Tick ends the step. The timeout comes from the configuration's GCWaitTimeOut.
 */
using BelraRa.Modules.C117.Process.Parameters;
using BelraRa.Infrastructure.Enums;
using BelraRa.Models.Core.Base;
using System;

namespace BelraRa.Modules.C117.Process.Steps
{
    internal sealed class S02_WaitGCReady : C117StepBase
    {
        #region Core

        public S02_WaitGCReady(CoreBase core, C117Parameters parameters)
            : base(core, parameters, "2")
        {
            Description = "Wait for GC Ready";
            TimeOutMinutes = Configuration.GCWaitTimeOut;
        }

        #endregion

        #region Private



        #endregion

        #region Base Function Override

        protected override void UpdateCSVStepValues()
        {
            UpdateCSVItem("Duration", "Until GC Ready");
            // The timeout is recorded by its setting name, not its value.
            UpdateCSVItem("Time Out Duration", "GCWaitTimeOut");
        }

        protected override bool Finish()
        {
            RecordEndOfStepData();
            TurnOffAllValves();
            return base.Finish();
        }

        protected override void Tick()
        {
            // Traps are controlled on every tick, including ticks that only wait.
            ControlAllTraps();
            if (Method.GCReadyWaitOption == GCReadyWaitOption.Step2)
            {
                // check GC ready
                if (!IsGCReady())
                {
                    SetStatus("Waiting for GC Ready");
                    return;
                }
                // Stores the wait in minutes rounded to two places, e.g. 95 s becomes 1.58; with
                // another wait option this value is not written.
                SequenceItem.GCWaitDurationInTotalMinutes = Math.Round(Elapsed.TotalMinutes,2);
            }
            StopTimer();
        }

        protected override void ControlTrap1()
        {
            ControlHeater1(Method.Trap1TrappingTemperature, 25, 3, -1);
        }

        protected override void ControlTrap2()
        {
            ControlHeater2(Method.Trap2TrappingTemperature, 25, 3, -1);
        }

        protected override void ControlC2Trap()
        {
            ControlC2Trap(Method.C2TrappingTemperature, 65, 3, -1);
        }

        protected override void ControlC2FTrap()
        {
            ControlC2FTrap(Method.C2FTrappingTemperature, 25, 3, -1);
        }

        protected override void ControlWaterTrap()
        {
            ControlWaterTrap(Method.WaterTrapTrappingTemperature, 25, 3, -1);
        }

        #endregion
    }
}
