/*
 * Lowers system pressure to the method's reduction setpoint when pressure reduction is enabled. It
 * opens the reservoir isolation valve with the proportional valve at DAC 90 until system pressure
 * is at or below the target. The valve path and trap heaters match the other step 14 sub-steps.
 * When reduction is disabled, the step stops on its first tick.
 */
using Belrador.MVVM;
using BelraRa.Infrastructure.Enums;
using BelraRa.Models.Core.Base;
using BelraRa.Modules.Cts.Process.Parameters;

namespace BelraRa.Modules.Cts.Process.Steps
{
    internal sealed class S14C_ReducePressure : CtsStepBase
    {
        #region Fields

        private readonly double _TargetPsia;

        #endregion Fields

        #region Constructors

        public S14C_ReducePressure(CoreBase core, CtsParameters parameters) : base(core, parameters, "14C")
        {
            // The target is floored at 7 psia; for example, a setpoint of 5 becomes 7, while 10
            // stays 10.
            _TargetPsia = Method.PressureReductionSetpoint;
            if (_TargetPsia < 7) _TargetPsia = 7; //to avoid reservoir evacuation
        }

        #endregion Constructors

        #region Methods

        protected override bool Finish()
        {
            RecordEndOfStepData();
            Valves.CtsResIsoValve = false;
            Valves.ProportionalValveDAC = 0;
            return base.Finish();
        }

        protected override void Tick()
        {
            if (Method.IsPressureReductionEnabled)
            {
                if (!SetValvesAndGetSuccess(Belrador.IMS.Enums.EightPortValvePositions.RotaryValveBlockM1M2,
                    BelraRa.Infrastructure.Enums.TrapValvePositions.M2M3, BelraRa.Infrastructure.Enums.LoopValvePositions.Inline)) return;

                Instrument.Instrument7200.TemperatureZones.Trap1.Controller.SetHeaterMax(0);
                Instrument.Instrument7200.TemperatureZones.Trap1.Controller.SetSetpoint(25);

                ControlHeater2(Method.Trap2M1M2Temperature - 10, 10, -3, 1);

                // The test is strictly greater: at exactly the target, such as 7.00 against 7.00,
                // the valves close and the step ends.
                if (PressureSensors.System.Value > _TargetPsia)
                {
                    Valves.CtsResIsoValve = true;
                    Valves.ProportionalValveDAC = 90;
                    SetStatus("Reducing system pressure " + PressureSensors.System.Value.ToString("N2") + "(" + _TargetPsia.ToString("N2") + ")");
                    return;
                }
                // Both valves are closed here and again in Finish.
                Valves.CtsResIsoValve = false;
                Valves.ProportionalValveDAC = 0;
            }
            StopTimer();
        }

        #endregion Methods
    }
}
