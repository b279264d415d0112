/*
 * Preheats trap 1 once trap 2 is cool enough. Each tick holds M1DesorbIn open, sets the front,
 * M1M2 and inline valves, and holds trap 2 at its trapping temperature. While trap 2 is 5 or more
 * degrees above that temperature, the tick only reports cooling. After that, it keeps reservoir
 * evacuation going, sets trap 1, the M1 bulkhead and both rotary blocks to their preheat
 * setpoints, and waits until trap 1 is within 10 of its preheat temperature. It then holds for the
 * method's preheat hold duration before stopping the timer; a timeout reports both trap statuses
 * as an error.
 */
using Belrador.Common.Core;
using Belrador.IMS.Enums;
using Belrador.SL2.Models.Base;
using BelraRa.Infrastructure.Enums;
using BelraRa.Models.Core.Base;
using BelraRa.Modules.Cts.Process.Parameters;
using System;

namespace BelraRa.Modules.Cts.Process.Steps
{
    internal sealed class S12C_PreHeatM1 : CtsStepBase
    {
        #region Fields

        /// <summary>
        /// Start of the preheat hold, stamped on the first tick that finds trap 1 warm enough. It
        /// is never cleared, so if trap 1 later drops below the threshold the hold keeps its
        /// original start.
        /// </summary>
        private DateTime? _DateTime;

        #endregion

        #region Constructor

        public S12C_PreHeatM1(CoreBase core, CtsParameters parameters)
            : base(core, parameters, TestStepIds.TS12C)
        {
        }

        #endregion

        #region Infrustrcture/ProcessStepBase

        protected override bool Finish()
        {
            RecordEndOfStepData();
            return base.Finish();
        }

        protected override void OnTimeOut()
        {
            base.OnTimeOut();

            Finish();
            SetError($"{UniqueId}) Timed Out. M1 {Instrument.Instrument7200.TemperatureZones.Trap1.Status} M2 {Instrument.Instrument7200.TemperatureZones.Trap2.Status}", true);
        }

        protected override void Tick()
        {
            Valves.M1DesorbIn = true;

            if (!SetValvesAndGetSuccess(EightPortValvePositions.Front, TrapValvePositions.M1M2, LoopValvePositions.Inline))
                return;

            ControlHeater2(Method.Trap2TrappingTemperature, 25);

            // For example, with a trapping temperature of -30, the step keeps reporting cooling
            // while trap 2 reads -25 or higher.
            if ((Method.Trap2TrappingTemperature + 5) <= Instrument.Instrument7200.TemperatureZones.Trap2.Value)
            {
                SetStatusByTemperature("Cooling Trap 2", Instrument.Instrument7200.TemperatureZones.Trap2.Value, Instrument.Instrument7200.TemperatureZones.Trap2.Setpoint);
                return;
            }

            // Called with true on every tick past the cooling check; its result is not used here.
            IsEvacuatingReservoir(true);
            // Trap 1, bulkhead and rotary setpoints are written again on every tick, not just
            // once.
            ControlTrap1();

            // BulkHeads 
            Instrument.Instrument7200.TemperatureZones.M1BulkHead.Controller.SetSetpoint(Method.BulkHead1PreheatTemperature);
            Instrument.Instrument7200.TemperatureZones.M1BulkHead.Controller.SetHeaterMax(255);

            // Rotary Set Points
            Instrument.Instrument7200.TemperatureZones.BackRotary.Controller.SetSetpoint(Method.RotaryValveBlockM1PreheatTemperature);
            Instrument.Instrument7200.TemperatureZones.BackRotary.Controller.SetHeaterMax(255);
            Instrument.Instrument7200.TemperatureZones.FrontRotary.Controller.SetSetpoint(Method.RotaryValveBlockM1PreheatTemperature);
            Instrument.Instrument7200.TemperatureZones.FrontRotary.Controller.SetHeaterMax(255);

            // For example, with a preheat temperature of 200, the hold does not start until trap 1
            // reads at least 190.
            if ((Method.Trap1PreheatTemperature - 10) > Instrument.Instrument7200.TemperatureZones.Trap1.Value)
            {
                SetStatus($"Preheating {Instrument.Instrument7200.TemperatureZones.Trap1.Status}");
                return;
            }

            if (_DateTime == null)
                _DateTime = DateTime.Now;

            double minutes = DateTime.Now.Subtract(_DateTime.Value).TotalMinutes;
            if (minutes < Method.M1PreheatHoldDuration)
            {
                SetStatus($"Preheat hold {minutes.ToString("N2")} (min)");
                return;
            }

            StopTimer();
        }

        private void ControlTrap1()
        {
            // Switches off fan 1 and gives trap 1 a heater max of 255 along with its preheat
            // setpoint.
            Fans.Fan1 = false;
            Instrument.Instrument7200.TemperatureZones.Trap1.Controller.SetHeaterMax(255);
            Instrument.Instrument7200.TemperatureZones.Trap1.Controller.SetSetpoint(Method.Trap1PreheatTemperature);
        }
        #endregion
    }
}
