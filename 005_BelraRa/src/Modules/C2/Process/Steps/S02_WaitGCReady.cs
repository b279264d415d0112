/*
 * Holds the process until the GC reports ready, with a timeout taken from
 * Configuration.GCWaitTimeOut. Each Tick keeps C2FCarrier on and controls the traps. It waits on
 * IsGCReady only when the method's GCReadyWaitOption is Step2; otherwise StopTimer is called on
 * the first tick. Finish records step data and turns all valves off.
 */
using System;
using Belrador.Common.Extensions.Format;
using BelraRa.Infrastructure.Enums;
using BelraRa.Models.Core.Base;
using BelraRa.Modules.C2.Process.Parameters;


namespace BelraRa.Modules.C2.Process.Steps
{
    internal sealed class S02_WaitGCReady : C2StepBase
    {
        public S02_WaitGCReady(CoreBase core, C2Parameters parameters) : base(core, parameters, "2")
        {
            Description = "Wait for GC Ready";
            TimeOutMinutes = Configuration.GCWaitTimeOut;
        }

        protected override void UpdateCSVStepValues()
        {
            UpdateCSVItem("Duration", "Until GC Ready");
            // The CSV names the configuration setting rather than its value.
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
            Valves.C2FCarrier = true;
            ControlAllTraps();
            if (Method.GCReadyWaitOption == GCReadyWaitOption.Step2)
            {
                if (!IsGCReady())
                {
                    SetStatus("Waiting for GC Ready");
                    return;
                }

                // The wait is stored only under the Step2 option, rounded to two places; for
                // example, 3.14159 minutes becomes 3.14.
                SequenceItem.GCWaitDurationInTotalMinutes = Math.Round(Elapsed.TotalMinutes, 2);
            }

            StopTimer();
        }


        /// <summary>
        /// Trap overrides match the heat-up step: trapping temperatures, with 65 for the C2 trap.
        /// </summary>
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
            ControlC2F(Method.C2FTrappingTemperature, 25, 3, -1);
        }

        protected override void ControlWaterTrap()
        {
            ControlWaterTrap(Method.WaterTrapTrappingTemperature, 25, 3, -1);
        }
    }
}
