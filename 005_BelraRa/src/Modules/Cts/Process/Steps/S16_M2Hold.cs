/*
 * Holds M2 at preheat for the method's trap 2 preheat duration in minutes, with all fans off and
 * the M2 bulkhead at its inject temperature, both reapplied on each tick. No valves are moved
 * while holding, and Finish turns all of them off.
 */
using Belrador.IMS.Enums;
using BelraRa.Models.Core.Base;
using BelraRa.Modules.Cts.Process.Parameters;

namespace BelraRa.Modules.Cts.Process.Steps
{
    internal sealed class S16_M2Hold : CtsStepBase
    {
        #region Constructors

        public S16_M2Hold(CoreBase core, CtsParameters parameters)
            : base(core, parameters, "16")
        {
        }

        #endregion Constructors

        #region Methods

        protected override bool Finish()
        {
            RecordEndOfStepData();
            Valves.TurnOffAllValves();
            return base.Finish();
        }

        protected override void Tick()
        {
            Instrument.Instrument7200.TemperatureZones.M2BulkHead.Controller.SetSetpoint(Method.BulkHead2M2InjectTemperature);
            TurnOffAllFans();

            // Example: a duration of 2 ends the step on the first tick at or after 2 elapsed
            // minutes, and a duration of 0 ends it on the first tick.
            if (Elapsed.TotalMinutes < Method.Trap2PreheatDuration)
            {
                SetStatus("M2 Preheat Hold "
                    + Elapsed.TotalMinutes.ToString("N2") + " (" + Method.Trap2PreheatDuration.ToString("N2") + ")");
                return;
            }
            StopTimer();
        }

        #endregion Methods
    }
}
