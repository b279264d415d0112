/*
 * Cools both traps toward 30 with no timeout, so it waits as long as it takes for trap 2 to fall
 * below 80. Valves are left untouched until Finish records end-of-step data and turns them all
 * off.
 */
using BelraRa.Infrastructure.Enums;
using BelraRa.Modules.Cts.Process.Parameters;
using BelraRa.Models.Core.Base;

namespace BelraRa.Modules.Cts.Process.Steps
{
    #region CTS Step 20B (Cool M2)

    internal sealed class S20B_CoolM2 : CtsStepBase
    {
        #region Constructors

        public S20B_CoolM2(CoreBase core, CtsParameters parameters)
            : base(core, parameters, "20B")
        {
            IsTimeOutEnabled = false;
        }

        #endregion

        #region Overriden Methods

        protected override bool Finish()
        {
            RecordEndOfStepData();

            Valves.TurnOffAllValves();

            return base.Finish();
        }

        protected override void Tick()
        {
            ControlHeater1(30, 127, 3, 3);
            ControlHeater2(30, 127, 3, 3);

            // Only trap 2 decides when the step ends; trap 1's temperature is not checked.
            if (Instrument.Instrument7200.TemperatureZones.Trap2.Value >= 80)
            {
                SetStatusByTemperature("Cooling Trap 2", Instrument.Instrument7200.TemperatureZones.Trap2.Value, Instrument.Instrument7200.TemperatureZones.Trap2.Setpoint);
            }
            else
                StopTimer(); //Skip to next.
        }

        #endregion
    }

    #endregion
}
