/*
 * Holds M1 in a gas preflush for the method's preflush duration, counted in seconds. The rotary
 * block is on M1M2, the traps on M2M3 and the loop inline, and both trap heaters hold their
 * trapping and cool-purge setpoints. Valves and heaters are reapplied on each tick. The evac
 * control valve stays open only while elapsed time is under the duration, and Finish closes it
 * again.
 */
using BelraRa.Models.Core.Base;
using BelraRa.Modules.Cts.Process.Parameters;
using Belrador.IMS.Enums;
using BelraRa.Infrastructure.Enums;

namespace BelraRa.Modules.Cts.Process.Steps
{
    internal sealed class S12A_M1Preflush : CtsStepBase
    {
        #region Constructors

        public S12A_M1Preflush(CoreBase core, CtsParameters parameters) : base(core, parameters, "12A")
        {
        }

        #endregion Constructors

        #region Methods

        protected override bool Finish()
        {
            RecordEndOfStepData();
            Valves.CtsEvacControlValve = false;
            Valves.M1DesorbIn = true;
            return base.Finish();
        }

        protected override void Tick()
        {
            // A zero duration ends the step on its first tick without moving any valve or heater.
            if (Method.PreM1GasFlushDuration == 0)
            {
                StopTimer();
            }
            else
            {
                // If the valve positions are not reached yet, the tick ends here and the rest
                // waits for a later tick.
                if (!SetValvesAndGetSuccess(EightPortValvePositions.RotaryValveBlockM1M2,
                    TrapValvePositions.M2M3, LoopValvePositions.Inline)) return;

                ControlHeater1(Method.Trap1TrappingTemperature, 25);

                ControlHeater2(Method.Trap2CoolPurgeTemperature, 127);

                Valves.M1DesorbIn = true;

                var duration = Method.PreM1GasFlushDuration;

                // Example: with a duration of 30, ticks from 0 to 29.9 s keep the evac valve open.
                // The first tick at 30 s or later closes it and stops the timer.
                if (Elapsed.TotalSeconds < duration)
                {
                    Valves.CtsEvacControlValve = true;

                    SetStatus("Preflush M1 " + Elapsed.TotalSeconds.ToString("N0") + " (" + duration.ToString("N0") + ") sec");
                }
                else
                {
                    Valves.CtsEvacControlValve = false;
                    StopTimer();
                }
            }
        }

        #endregion Methods
    }
}
