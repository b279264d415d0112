/*
 * Heats M2 to its preheat temperature, with valves on the M1M2 block and trap path and all fans
 * off. Both rotary blocks and both bulkheads are driven to their preheat or desorb setpoints. Trap
 * 2 gets a setpoint alias at the method's preheat temperature and a real setpoint 20 degrees
 * higher. While trap 2 is below preheat and pressure reduction is disabled, both desorb-in valves
 * are set true; CleanUp sets them false again, both when the temperature is reached and in Finish.
 */
using Belrador.IMS.Enums;
using Belrador.MVVM;
using BelraRa.Data.Enums;
using BelraRa.Infrastructure.Enums;
using BelraRa.Infrastructure.Events;
using BelraRa.Infrastructure.Models;
using BelraRa.Models.Core.Base;
using BelraRa.Modules.Cts.Process.Parameters;

namespace BelraRa.Modules.Cts.Process.Steps
{
    internal sealed class S15_PreHeatM2 : CtsStepBase
    {
        #region Constants

        /// <summary>
        /// Added to the real trap 2 setpoint only, while the alias stays at the method's preheat
        /// value. For example, a preheat of 150 gives a setpoint of 170 and an alias of 150.
        /// </summary>
        private const double PREHEAT_SETPOINT_ADJUSTMENT = 20;

        #endregion Constants

        #region Constructors

        public S15_PreHeatM2(CoreBase core, CtsParameters parameters)
            : base(core, parameters, "15")
        {
        }

        #endregion Constructors

        #region Methods

        protected override bool Finish()
        {
            RecordEndOfStepData();
            CleanUp();
            Valves.TurnOffAllValves();
            return base.Finish();
        }

        protected override bool Start()
        {
            return base.Start();
        }

        protected override void Tick()
        {
            if (!SetValvesAndGetSuccess(EightPortValvePositions.RotaryValveBlockM1M2,
         TrapValvePositions.M1M2, LoopValvePositions.Inline)) return;

            TurnOffAllFans();

            Instrument.Instrument7200.TemperatureZones.BackRotary.Controller.SetHeaterMax(255);
            Instrument.Instrument7200.TemperatureZones.BackRotary.Controller.SetSetpoint(Method.RotaryValveBlockM2PreheatTemperature);

            Instrument.Instrument7200.TemperatureZones.FrontRotary.Controller.SetHeaterMax(255);
            Instrument.Instrument7200.TemperatureZones.FrontRotary.Controller.SetSetpoint(Method.RotaryValveBlockM2PreheatTemperature);

            Instrument.Instrument7200.TemperatureZones.Trap2.Controller.SetHeaterMax(255);
            Instrument.Instrument7200.TemperatureZones.Trap2.Controller.SetSetpointAlias(Method.Trap2PreheatTemperature);
            Instrument.Instrument7200.TemperatureZones.Trap2.Controller.EnableSetpointAlias();
            Instrument.Instrument7200.TemperatureZones.Trap2.Controller.SetSetpoint(Method.Trap2PreheatTemperature + PREHEAT_SETPOINT_ADJUSTMENT);

            Instrument.Instrument7200.TemperatureZones.M1BulkHead.Controller.SetSetpoint(Method.BulkHead1M2PreheatTemperature);
            Instrument.Instrument7200.TemperatureZones.M2BulkHead.Controller.SetSetpoint(Method.BulkHead2DesorbTemperature);

            // The exit test uses the unadjusted preheat temperature, so with a preheat of 150 the
            // step ends once trap 2 reads 150, even though its setpoint is 170.
            if (Instrument.Instrument7200.TemperatureZones.Trap2.Value < Method.Trap2PreheatTemperature)
            {
                // With pressure reduction enabled, the desorb-in valves are left untouched both
                // here and in CleanUp.
                if (!Method.IsPressureReductionEnabled)
                {
                    Valves.M1DesorbIn = true;
                    Valves.M2DesorbIn = true;
                }
                SetStatus("Waiting for Preheat M2 " + Instrument.Instrument7200.TemperatureZones.Trap2.Status);
            }
            else
            {
                // CleanUp runs here and again in Finish.
                CleanUp();
                StopTimer();
            }
        }

        private void CleanUp()
        {
            if (!Method.IsPressureReductionEnabled)
            {
                Valves.M1DesorbIn = false;
                Valves.M2DesorbIn = false;
            }
        }

        #endregion Methods
    }
}
