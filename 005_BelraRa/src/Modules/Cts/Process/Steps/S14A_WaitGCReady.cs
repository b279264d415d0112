/*
 * Waits for the GC to report ready when the method selects waiting at step 14, and records how
 * long the wait took. Meanwhile trap 1 is held unheated at 25 and trap 2 at ten below its M1M2
 * temperature. Any other wait option ends the step on its first tick. The timeout comes from the
 * configuration's GC wait time, and a timeout turns off both fans after finishing.
 */
using System;
using BelraRa.Infrastructure.Enums;
using BelraRa.Models.Core.Base;
using BelraRa.Modules.Cts.Process.Parameters;

namespace BelraRa.Modules.Cts.Process.Steps
{
    internal sealed class S14A_WaitGCReady : CtsStepBase
    {
        #region Constructors

        public S14A_WaitGCReady(CoreBase core, CtsParameters parameters) : base(core, parameters, "14A")
        {
            GroupId = "14";
            TimeOutMinutes = Configuration.GCWaitTimeOut; // how long this step should take without acquring signal from GC ( waits for GC ready to become true)
        }

        #endregion Constructors

        #region Methods

        protected override bool Finish()
        {
            RecordEndOfStepData();
            QAQCModel.ZoneTemperature.M2Setpoint = (int)Method.Trap2M1M2Temperature;
            Valves.TurnOffAllValves();
            return base.Finish();
        }

        protected override void OnTimeOut()
        {
            base.OnTimeOut();
            Finish();
            Fans.Fan1 = false;
            Fans.Fan2 = false;
            // Shows minutes since the timer started against the configured limit, both to two
            // decimals, for example "GC Time Out 30.02 (30.00)".
            var message = "GC Time Out " + DateTime.Now.Subtract(TimerStartTime).TotalMinutes.ToString("N2") + " (" + Configuration.GCWaitTimeOut.ToString("N2") + ")";
            SetError(message, true);
        }

        protected override void Tick()
        {
            // Applied on every tick, whatever the wait option.
            Instrument.Instrument7200.TemperatureZones.M1BulkHead.Controller.SetSetpoint(Method.BulkHead1M2PreheatTemperature);

            if (Method.GCReadyWaitOption == GCReadyWaitOption.Step14)
            {
                // A heater max of 0 leaves trap 1 with no heating while its setpoint is 25.
                Instrument.Instrument7200.TemperatureZones.Trap1.Controller.SetHeaterMax(0);
                Instrument.Instrument7200.TemperatureZones.Trap1.Controller.SetSetpoint(25);

                ControlHeater2(Method.Trap2M1M2Temperature - 10, 10, -3, 1);

                if (!IsGCReady())
                {
                    SetStatus("Waiting for GC Ready " + Elapsed.TotalMinutes.ToString("N2")); // acquires ready from the GC
                    return;
                }

                // Rounded to two decimals; for example, 3.456 minutes is stored as 3.46.
                SequenceItem.GCWaitDurationInTotalMinutes = Math.Round(Elapsed.TotalMinutes, 2); // minutes elapsed before acquiring ready
            }
            StopTimer();
        }

        #endregion Methods
    }
}
