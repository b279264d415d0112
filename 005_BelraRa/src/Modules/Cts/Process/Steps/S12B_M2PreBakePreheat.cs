/*
 * Preheats trap M2 with the eight-port valve at STD-M3 and the trap valve at M2-M3. It holds trap
 * 1 at its trapping temperature, drives trap 2 toward the method's cool-purge temperature and
 * keeps M1 desorb-in open, and it ends once trap 2 is within 10 of that setpoint. Finish records
 * end-of-step data and leaves M1 desorb-in open instead of turning the valves off.
 */
using Belrador.IMS.Enums;
using BelraRa.Infrastructure.Enums;
using BelraRa.Modules.Cts.Process.Parameters;
using BelraRa.Models.Core.Base;

namespace BelraRa.Modules.Cts.Process.Steps
{
    #region CTS Step 12B (M2 Pre-Bake Preheat)

    internal sealed class S12B_M2PreBakePreheat : CtsStepBase
    {
        #region Constructors

        public S12B_M2PreBakePreheat(CoreBase core, CtsParameters parameters)
            : base(core, parameters, "12B")
        {
            GroupId = "12A";
        }

        #endregion

        #region Overriden Methods

        protected override bool Finish()
        {
            RecordEndOfStepData();

            Valves.M1DesorbIn = true;

            return base.Finish();
        }

        protected override void Tick()
        {
            if (!SetValvesAndGetSuccess(EightPortValvePositions.STDM3, TrapValvePositions.M2M3,
                LoopValvePositions.Inline))
                return;

            ControlHeater1(Method.Trap1TrappingTemperature, 25, 3, -1);
            ControlHeater2(Method.Trap2CoolPurgeTemperature, 127, 3, -1);

            Valves.M1DesorbIn = true;

            // For example, a cool-purge temperature of 200 keeps the step running while trap 2
            // reads below 190.
            if ((Method.Trap2CoolPurgeTemperature - 10) >
                Instrument.Instrument7200.TemperatureZones.Trap2.Value)
            {
                SetStatus($"M2 Pre-Bake Preheat {Instrument.Instrument7200.TemperatureZones.Trap2.Status}");
            }
            else
                StopTimer(); //Skip to next.
        }

        #endregion
    }

    #endregion
}
