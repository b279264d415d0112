/*
 * Preheats M1 in a fixed order. First it waits for Trap2 (M2) to cool to within 6 degrees of its
 * trapping temperature. Then it evacuates the reservoir and heats Trap1, the M1 bulkhead and both
 * rotary blocks. It waits until Trap1 is within 10 degrees of its preheat temperature, and finally
 * holds there for M1PreheatHoldDuration minutes before stopping the timer. The traps are driven
 * one by one rather than through ControlAllTraps, so Trap1 heating starts only after M2 has
 * cooled.
 */
using Belrador.IMS.Enums;
using Belrador.SL2.Interfaces;
using Belrador.SL2.Models.Base;
using BelraRa.Infrastructure.Enums;
using BelraRa.Modules.C117.Process.Parameters;
using BelraRa.Modules.C117.Process.Steps;
using BelraRa.Models.Core.Base;
using System;

namespace BelraRa.Modules.C117.Process.Steps
{
    /// <summary>
    /// Preheat M1
    /// Cool M2 first, then heat M1 and hold
    /// </summary>
    internal sealed class S12C_PreHeatM1 : C117StepBase
    {
        /// <summary>
        /// Null until Trap1 first comes within 10 degrees of its preheat temperature. It is then
        /// set once and never cleared, so the hold time keeps counting from that moment even if
        /// Trap1 later drops out of the band.
        /// </summary>
        private DateTime? _DateTime;

        #region ctor

        public S12C_PreHeatM1(CoreBase core, C117Parameters parameters)
            : base(core, parameters, "12C")
        {
            Description = "M1 Preheat";
        }

        #endregion ctor

        protected override void UpdateCSVStepValues()
        {
            UpdateCSVItem("Duration", "Until setpoints reached");
            UpdateCSVItem("Trap1", "Preheat");
            UpdateCSVItem("Trap2", "Cooling");
            UpdateCSVItem("BackRotary", "M1 Preheat");
            UpdateCSVItem("FrontRotary", "M1 Preheat");
            UpdateCSVItem(nameof(Valves.CtsResIsoValve), ConvertTrueFalseToOnOff(false));
            UpdateCSVItem(nameof(Valves.CtsEvacReservoir), ConvertTrueFalseToOnOff(false));
        }

        protected override bool Finish()
        {
            RecordEndOfStepData();
            TurnOffAllValves(true);
            return base.Finish();
        }

        protected override void OnTimeOut()
        {
            base.OnTimeOut();
            Finish();
            // The error message carries UniqueId and the Trap1 and Trap2 zone statuses.
            SetError($"{UniqueId}) Timed Out. M1 {Instrument.Instrument7200.TemperatureZones.Trap1.Status} M2 {Instrument.Instrument7200.TemperatureZones.Trap2.Status}", true);
        }

        protected override void Tick()
        {
            Valves.M1DesorbIn = true;
            if (!SetValvesAndGetSuccess(EightPortValvePositions.N, TrapValvePositions.M1M2, LoopValvePositions.Flush)) { return; }

            // Trap2, the C2 trap, the water trap and the C2F trap are driven on every tick. Trap1
            // is driven only after the cooling check below.
            ControlTrap2();
            ControlC2Trap();
            ControlWaterTrap();
            ControlC2FTrap();

            // With a trapping temperature of 40, a Trap2 reading of 46 keeps the step cooling (40
            // + 6 <= 46), and 45.9 lets it proceed.
            if (Method.Trap2TrappingTemperature + 6 <= Instrument.Instrument7200.TemperatureZones.Trap2.Value)
            {
                SetStatusByTemperature("Cooling Trap 2", Instrument.Instrument7200.TemperatureZones.Trap2.Value, Instrument.Instrument7200.TemperatureZones.Trap2.Setpoint);
                return;
            }

            // The return value is not used, so the heating below does not wait for evacuation.
            IsEvacuatingReservoir(true);

            ControlTrap1();
            Instrument.Instrument7200.TemperatureZones.M1BulkHead.Controller.SetSetpoint(Method.BulkHead1PreheatTemperature);
            Instrument.Instrument7200.TemperatureZones.M1BulkHead.Controller.SetHeaterMax(255);

            Instrument.Instrument7200.TemperatureZones.BackRotary.Controller.SetSetpoint(Method.RotaryValveBlockM1PreheatTemperature);
            Instrument.Instrument7200.TemperatureZones.BackRotary.Controller.SetHeaterMax(255);

            Instrument.Instrument7200.TemperatureZones.FrontRotary.Controller.SetSetpoint(Method.RotaryValveBlockM1PreheatTemperature);
            Instrument.Instrument7200.TemperatureZones.FrontRotary.Controller.SetHeaterMax(255);

            // With a preheat temperature of 200, a Trap1 reading of 189 keeps waiting, and 190
            // starts the hold.
            if (Method.Trap1PreheatTemperature - 10 > Instrument.Instrument7200.TemperatureZones.Trap1.Value)
            {
                SetStatus($"Preheating {Instrument.Instrument7200.TemperatureZones.Trap1.Status}");
                return;
            }

            if (_DateTime == null) { _DateTime = DateTime.Now; }
            double elapsed = DateTime.Now.Subtract(_DateTime.Value).TotalMinutes;
            // The hold is measured in minutes. For example, with a 2-minute hold, a tick 1.5
            // minutes after _DateTime shows "Preheat hold 1.50 (min)".
            if (elapsed < Method.M1PreheatHoldDuration)
            {
                SetStatus($"Preheat hold {elapsed.ToString("N2")} (min)");
            }
            else
            {
                StopTimer();
            }
        }

        protected override void ControlTrap2()
        {
            ControlHeater2(Method.Trap2TrappingTemperature);
        }

        /// <summary>
        /// The C2 trap is kept unheated during the preheat: fan off, heater cap 0, setpoint 30.
        /// </summary>
        protected override void ControlC2Trap()
        {
            Fans.C2TrapFan = false;
            Instrument.Instrument7200.TemperatureZones.C2Trap.Controller.SetHeaterMax(0);
            Instrument.Instrument7200.TemperatureZones.C2Trap.Controller.SetSetpoint(30);
        }

        protected override void ControlC2FTrap()
        {
            ControlC2FTrap(Method.C2FTrappingTemperature);
        }

        protected override void ControlWaterTrap()
        {
            ControlWaterTrap(Method.WaterTrapTrappingTemperature);
        }

        /// <summary>
        /// Trap1's fan is turned off and its heater runs at the full cap of 255 toward the preheat
        /// temperature.
        /// </summary>
        protected override void ControlTrap1()
        {
            Fans.Fan1 = false;
            Instrument.Instrument7200.TemperatureZones.Trap1.Controller.SetHeaterMax(255);
            Instrument.Instrument7200.TemperatureZones.Trap1.Controller.SetSetpoint(Method.Trap1PreheatTemperature);
        }
    }
}
