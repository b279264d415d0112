/*
 * Cools the traps and bulkheads as part of the safety sequence. Start resets the MFC settings.
 * Each tick then sets the Trap1, Trap2 and both bulkhead setpoints to 0 and both rotary setpoints
 * to 50, and switches on a trap's fan while that trap reads above 80 under system pressure above
 * 16. The step ends once pressure is below 16 or every zone is under its limit. Timeout is off, so
 * the step waits for as long as cooling takes.
 */
using BelraRa.Infrastructure.Models.Steps.Base;
using Belrador.SL2.Models.Base;
using BelraRa.Infrastructure.Enums;
using BelraRa.Infrastructure.Models;
using BelraRa.Models.Core.Base;

namespace BelraRa.Modules.SafetyProcess.Steps
{
    internal sealed class CoolTraps : StepBase<ParametersBase>
    {
        #region Constructors

        public CoolTraps(CoreBase core, ParametersBase parameters, string currentEvent)
            : base(
                core,
                parameters,
                currentEvent)
        {
            IsTimeOutEnabled = false;
        }

        #endregion Constructors
        #region Protected Methods

        /// <summary>
        /// Fans are left off when the step finishes, even if a tick had turned them on.
        /// </summary>
        protected override bool Finish()
        {
            Fans.Fan1 = false;
            Fans.Fan2 = false;
            return base.Finish();
        }

        protected override bool Start()
        {
            Instrument.VoltageSensors.ResetMFCSettings();

            return true;
        }
        protected override void Tick()
        {
            Instrument.Instrument7200.TemperatureZones.Trap1.Controller.SetSetpoint(0);
            Instrument.Instrument7200.TemperatureZones.Trap2.Controller.SetSetpoint(0);
            Instrument.Instrument7200.TemperatureZones.M1BulkHead.Controller.SetSetpoint(0);
            Instrument.Instrument7200.TemperatureZones.M2BulkHead.Controller.SetSetpoint(0);
            Instrument.Instrument7200.TemperatureZones.FrontRotary.Controller.SetSetpoint(50);
            Instrument.Instrument7200.TemperatureZones.BackRotary.Controller.SetSetpoint(50);
            // Below 16, the fans are switched off and the step ends at once, whatever the
            // temperatures.
            if (Instrument.PressureSensors.System.Value < 16)
            {
                Fans.Fan1 = false;
                Fans.Fan2 = false;
                StopTimer();
            }
            else
            {
                // Fans are only switched on here: with system pressure 20, Trap1 at 95 and Trap2
                // at 60, Fan1 turns on and Fan2 keeps its earlier state. At exactly 16, neither
                // fan turns on, although the status checks below still run.
                if (Instrument.Instrument7200.TemperatureZones.Trap1.Value > 80 &&
                    Instrument.PressureSensors.System.Value > 16)
                    Fans.Fan1 = true;
                if (Instrument.Instrument7200.TemperatureZones.Trap2.Value > 80 &&
                    Instrument.PressureSensors.System.Value > 16)
                    Fans.Fan2 = true;
                // The status names the first zone still over its limit, in the order Trap1, Trap2,
                // M1BulkHead, M2BulkHead; once none is over, both fans go off and the step ends.
                if (Instrument.Instrument7200.TemperatureZones.Trap1.Value > 80)
                {
                    SetStatus("Warning Safety Mode not active. Cooling down Trap1 < 80");
                }
                else if (Instrument.Instrument7200.TemperatureZones.Trap2.Value > 80)
                {
                    SetStatus("Warning Safety Mode not active. Cooling down Trap2 < 80");
                }
                else if (Instrument.Instrument7200.TemperatureZones.M1BulkHead.Value > 30)
                {
                    SetStatus("Warning Safety Mode not active. Cooling down M1BulkHead < 30");
                }
                else if (Instrument.Instrument7200.TemperatureZones.M2BulkHead.Value > 30)
                {
                    SetStatus("Warning Safety Mode not active. Cooling down M2BulkHead < 30");
                }
                else
                {
                    Fans.Fan1 = false;
                    Fans.Fan2 = false;
                    StopTimer();
                }
            }
        }

        #endregion Protected Methods
    }
}
