/*
 * Preheats M1 once trap 2 has cooled. Valves go to the M1M2 block and trap path, and trap 2 is
 * driven to its trapping temperature; nothing else happens until trap 2 reads below that setpoint
 * plus 6. Then the reservoir is evacuated, and trap 1, the M1 bulkhead and both rotary blocks are
 * driven to preheat setpoints at full heater max. Once trap 1 is within 10 degrees of its preheat
 * setpoint, a hold of the method's M1 preheat duration in minutes runs before the timer stops.
 */
using Belrador.MVVM;
using BelraRa.Models.Core.Base;
using BelraRa.Modules.Cts.Process.Parameters;
using System;

namespace BelraRa.Modules.Cts.Process.Steps
{
    internal sealed class S12E_PreHeatM1 : CtsStepBase
    {
        #region Fields

        /// <summary>
        /// Time at which trap 1 first reached the preheat window. It stays null until then and is
        /// never reset, so a later dip below the window does not restart the hold.
        /// </summary>
        private DateTime? _DateTime;

        #endregion Fields

        #region Constructors

        public S12E_PreHeatM1(CoreBase core, CtsParameters parameters) : base(core, parameters, "12E")
        {
        }

        #endregion Constructors

        #region Methods

        protected override bool Finish()
        {
            RecordEndOfStepData();
            return base.Finish();
        }

        protected override void OnTimeOut()
        {
            base.OnTimeOut();
            Finish();
            // UniqueId prefixes the message, followed by the status of both trap zones at timeout.
            SetError(UniqueId + ") Timed Out. M1 " + Instrument.Instrument7200.TemperatureZones.Trap1.Status +
                " M2 " + Instrument.Instrument7200.TemperatureZones.Trap2.Status, true);
        }

        protected override void Tick()
        {
            Valves.M1DesorbIn = true; //closed M1 bottom
            if (!SetValvesAndGetSuccess(Belrador.IMS.Enums.EightPortValvePositions.RotaryValveBlockM1M2,
                BelraRa.Infrastructure.Enums.TrapValvePositions.M1M2, BelraRa.Infrastructure.Enums.LoopValvePositions.Inline)) return;

            ControlHeater2(Method.Trap2TrappingTemperature);

            // Example: with a trapping temperature of 30, trap 2 at 36 keeps the step cooling,
            // while at 35.9 the preheat branch runs.
            if (Method.Trap2TrappingTemperature + 6 <= Instrument.Instrument7200.TemperatureZones.Trap2.Value)
            {
                SetStatusByTemperature("Cooling Trap 2",
                    Instrument.Instrument7200.TemperatureZones.Trap2.Value,
                    Instrument.Instrument7200.TemperatureZones.Trap2.Setpoint);
            }
            else
            {
                // Called with true on each tick of the preheat branch; its result is not used
                // here.
                IsEvacuatingReservoir(true);
                ControlTrap1();
                Instrument.Instrument7200.TemperatureZones.M1BulkHead.Controller.SetSetpoint(Method.BulkHead1PreheatTemperature);
                Instrument.Instrument7200.TemperatureZones.M1BulkHead.Controller.SetHeaterMax(255);
                Instrument.Instrument7200.TemperatureZones.BackRotary.Controller.SetSetpoint(Method.RotaryValveBlockM1PreheatTemperature);
                Instrument.Instrument7200.TemperatureZones.BackRotary.Controller.SetHeaterMax(255);
                Instrument.Instrument7200.TemperatureZones.FrontRotary.Controller.SetSetpoint(Method.RotaryValveBlockM1PreheatTemperature);
                Instrument.Instrument7200.TemperatureZones.FrontRotary.Controller.SetHeaterMax(255);

                // Example: a preheat temperature of 250 starts the hold once trap 1 reads 240 or
                // more.
                if (Method.Trap1PreheatTemperature - 10
                    > Instrument.Instrument7200.TemperatureZones.Trap1.Value)
                    SetStatus($"Preheating {Instrument.Instrument7200.TemperatureZones.Trap1.Status}");
                else
                {
                    if (_DateTime == null) _DateTime = DateTime.Now;
                    var minutes = DateTime.Now.Subtract(_DateTime.Value).TotalMinutes;
                    // Both the elapsed hold and the method's hold duration are in minutes.
                    if (minutes < Method.M1PreheatHoldDuration)
                    {
                        SetStatus($"Preheat hold {minutes.ToString("N2")} (min)");
                        return;
                    }
                    StopTimer();
                }
            }
        }

        /// <summary>
        /// Turns the trap fan off before raising trap 1 to its preheat setpoint with full heater
        /// max.
        /// </summary>
        private void ControlTrap1()
        {
            Fans.Fan1 = false;
            Instrument.Instrument7200.TemperatureZones.Trap1.Controller.SetHeaterMax(255);
            Instrument.Instrument7200.TemperatureZones.Trap1.Controller.SetSetpoint(Method.Trap1PreheatTemperature);
        }

        #endregion Methods
    }
}
