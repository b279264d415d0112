/*
 * Holds the process in a waiting state until the GC reports ready, while keeping the M1 bulkhead
 * at its M2 preheat setpoint and the traps at their holding temperatures. Start first reports step
 * 13 as finished. Each Tick then reapplies the heater setpoints. When the method selects waiting
 * in this step, Tick returns early until IsGCReady is true, and then records how long the wait
 * took. A timeout closes valves and fans and raises an error that shows the elapsed and allowed
 * minutes.
 */
using BelraRa.Infrastructure.Enums;
using BelraRa.Modules.C117.Process.Parameters;
using BelraRa.Modules.Shared.Process;
using BelraRa.Models.Core.Base;
using System;

namespace BelraRa.Modules.C117.Process.Steps
{
    /// <summary>
    /// Waiting for the GC to be ready
    /// </summary>
    internal sealed class S14_WaitGCReady : C117StepBase
    {
        #region Constructor
        /// <summary>
        /// The timeout comes from the configuration rather than the method, so the GC wait limit
        /// does not change from one method to another.
        /// </summary>
        public S14_WaitGCReady(CoreBase core, C117Parameters parameters) : base(core, parameters, "14")
        {
            Description = "Wait for GC Ready";

            base.TimeOutMinutes = Configuration.GCWaitTimeOut;
        }
        #endregion

        #region Methods

        protected override void UpdateCSVStepValues()
        {
            UpdateCSVItem("Time Out Duration", "GCWaitTimeOut");
            UpdateCSVItem("Duration", "Until GC Ready");

            UpdateCSVItem("WaterTrap", string.Format("{0}", "Trapping"));
            UpdateCSVItem("M1BulkHead", string.Format("{0}", "M2 Preheat"));

            UpdateCSVItem("CtsResIsoValve", ConvertTrueFalseToOnOff(false));
            UpdateCSVItem("CtsEvacReservoir", ConvertTrueFalseToOnOff(false));
            UpdateCSVItem("UltraLightPurgeGas", ConvertTrueFalseToOnOff(false));
        }
        protected override bool Start()
        {
            // Step 13 is reported finished here, before base.Start runs, so the previous step's
            // completion is signalled as this one begins.
            RaiseStepFinished("13");

            return base.Start();
        }

        protected override bool Finish()
        {
            RecordEndOfStepData();

            TurnOffAllValves();

            return base.Finish();
        }
        protected override void OnTimeOut()
        {
            base.OnTimeOut();

            // Finish records end data and closes all valves, and fans are turned off after it, so
            // valves and fans are both off by the time the error is raised.
            Finish();
            TurnOffAllFans();

            // Example: after 30.016 minutes with a 30 minute limit, the text reads "GC Time Out
            // 30.02 (30.00)".
            string s = "GC Time Out " + DateTime.Now.Subtract(TimerStartTime).TotalMinutes.ToString("N2") + " (" + Configuration.GCWaitTimeOut.ToString("N2") + ")";
            SetError(s, true);
        }
        #endregion

        #region Control
        protected override void Tick()
        {
            Instrument.Instrument7200.TemperatureZones.M1BulkHead.Controller.SetSetpoint(Method.BulkHead1M2PreheatTemperature);

            ControlAllTraps();

            // Any other option skips the readiness check and falls straight through to StopTimer
            // on the first Tick.
            if (Method.GCReadyWaitOption == GCReadyWaitOption.Step14)
            {
                //If the GC is not ready yet, keep waiting.
                if (!IsGCReady())
                {
                    SetStatus("Waiting for GC Ready " + Elapsed.TotalMinutes.ToString("N2") + "");

                    return;
                }

                // Rounded to two decimals, e.g. 12.3456 elapsed minutes is stored as 12.35.
                SequenceItem.GCWaitDurationInTotalMinutes = Math.Round(Elapsed.TotalMinutes, 2);
            }

            StopTimer();
        }

        protected override void ControlC2FTrap()
        {
            ControlC2FTrap(Method.C2FTrappingTemperature, 25, TrapControlFanState.On, TrapControlSplitValveState.Off);
        }

        protected override void ControlC2Trap()
        {
            Fans.C2TrapFan = false;

            Instrument.Instrument7200.TemperatureZones.C2Trap.Controller.SetHeaterMax(0);
            Instrument.Instrument7200.TemperatureZones.C2Trap.Controller.SetSetpoint(25);
        }

        protected override void ControlTrap1()
        {
            Instrument.Instrument7200.TemperatureZones.Trap1.Controller.SetHeaterMax(0);
            Instrument.Instrument7200.TemperatureZones.Trap1.Controller.SetSetpoint(25);
        }
        protected override void ControlTrap2()
        {
            // Trap 2 is held 10 below its M1M2 temperature, e.g. 180 for a setting of 190.
            ControlHeater2(Method.Trap2M1M2Temperature - 10, 25, TrapControlFanState.Off, TrapControlSplitValveState.On);
        }

        protected override void ControlWaterTrap()
        {
            ControlWaterTrap(Method.WaterTrapTrappingTemperature, 25, TrapControlFanState.On, TrapControlSplitValveState.Off);
        }
        #endregion
    }
}
