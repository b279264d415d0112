/*
 * Preheats M1 once Trap 2 has cooled. Each tick keeps Trap 2, the C2 trap, the water trap and the
 * C2F trap at trapping temperatures. Trap 1, the M1 bulkhead and both rotary blocks are driven to
 * preheat temperatures only while Trap 2 reads below its trapping temperature plus 6. When Trap 1
 * comes within 10 of its preheat setpoint a hold starts, and the timer stops after the method's
 * hold duration in minutes. A timeout finishes the step and reports the Trap 1 and Trap 2 status.
 */
using Belrador.Common;
using Belrador.IMS.Enums;
using BelraRa.Infrastructure.Enums;
using BelraRa.Models.Core.Base;
using BelraRa.Modules.C2.Process.Parameters;
using BelraRa.Modules.C2.Process.Steps._Helper;
using System;

namespace BelraRa.Modules.C2.Process.Steps
{
    internal sealed class S12C_PreHeatM1 : C2StepBase
    {
        /// <summary>
        /// Time Trap 1 first came within 10 of its preheat setpoint; it is set once and never
        /// cleared, so if Trap 1 falls back, the hold still counts from the first arrival.
        /// </summary>
        private DateTime? _DateTime;

        public S12C_PreHeatM1(CoreBase core, C2Parameters parameters) : base(core, parameters, "12C")
        {
            Description = "M1 Preheat";
        }

        protected override void UpdateCSVStepValues()
        {
            UpdateCSVItem("Fan1", ConvertTrueFalseToOnOff(false));
            UpdateCSVItem("Trap1", _C2Info.YieldSensitiveTrap1.Preheating.TemperatureName);
            UpdateCSVItem("M1BulkHead", $"{_C2Info.M1.BulkHead.PreheatTemperatureName}");
            UpdateCSVItem("BackRotary", $"{_C2Info.M1.Rotary.PreheatTemperatureName}");
            UpdateCSVItem("FrontRotary", $"{_C2Info.M1.Rotary.PreheatTemperatureName}");
        }
        protected override bool Finish()
        {
            RecordEndOfStepData();
            TurnOffAllValves(true, true);
            return base.Finish();
        }
        protected override void OnTimeOut()
        {
            base.OnTimeOut();
            Finish();
            SetError($"{UniqueId}) Timed Out. M1 {Instrument.Instrument7200.TemperatureZones.Trap1.Status} M2 {Instrument.Instrument7200.TemperatureZones.Trap2.Status}");
        }

        protected override void Tick()
        {
            Valves.M1DesorbIn = true;
            Valves.C2FCarrier = true;
            if (!SetValvesAndGetSuccess(EightPortValvePositions.A, TrapValvePositions.M1M2, LoopValvePositions.Inline)) return;
            ControlTrap2();
            ControlC2Trap();
            ControlWaterTrap();
            ControlC2FTrap();
            // Example: with trapping temperature 30, Trap 2 at 36 waits with a cooling status and
            // 35.9 runs the preheat branch; this check is repeated on every tick.
            if (Method.Trap2TrappingTemperature + 6 <= Instrument.Instrument7200.TemperatureZones.Trap2.Value)
                SetStatusByTemperature("Cooling Trap 2", Instrument.Instrument7200.TemperatureZones.Trap2.Value, Instrument.Instrument7200.TemperatureZones.Trap2.Setpoint);
            else
            {
                // The result is not used here; it is called on every tick that takes the preheat
                // branch.
                IsEvacuatingReservoir(true);
                ControlTrap1();
                Instrument.Instrument7200.TemperatureZones.M1BulkHead.Controller.SetSetpoint(Method.BulkHead1PreheatTemperature);
                Instrument.Instrument7200.TemperatureZones.M1BulkHead.Controller.SetHeaterMax(255);
                Instrument.Instrument7200.TemperatureZones.BackRotary.Controller.SetSetpoint(Method.RotaryValveBlockM1PreheatTemperature);
                Instrument.Instrument7200.TemperatureZones.BackRotary.Controller.SetHeaterMax(255);
                Instrument.Instrument7200.TemperatureZones.FrontRotary.Controller.SetSetpoint(Method.RotaryValveBlockM1PreheatTemperature);
                Instrument.Instrument7200.TemperatureZones.FrontRotary.Controller.SetHeaterMax(255);
                // Example: with preheat 200, Trap 1 at 189 reports Preheating and at 190 the hold
                // clock starts or continues.
                if (Method.Trap1PreheatTemperature - 10 > Instrument.Instrument7200.TemperatureZones.Trap1.Value)
                    SetStatus($"Preheating {Instrument.Instrument7200.TemperatureZones.Trap1.Status}");
                else
                {
                    if (!_DateTime.HasValue) _DateTime = DateTime.Now;
                    var minutes = DateTime.Now.Subtract(_DateTime.Value).TotalMinutes;
                    if (minutes < Method.M1PreheatHoldDuration)
                        SetStatus($"Preheat hold {minutes.ToString(_2DecimalPlaces)} (min)");
                    else
                        StopTimer();
                }
            }
        }

        protected override void ControlTrap2()
        {
            ControlHeater2(Method.Trap2TrappingTemperature, 25, 3);
        }

        protected override void ControlC2Trap()
        {
            ControlC2Trap(Method.C2TrappingTemperature, 65, 3);
        }

        protected override void ControlC2FTrap()
        {
            ControlC2F(Method.C2FTrappingTemperature, 25, 3);
        }
        protected override void ControlWaterTrap()
        {
            ControlWaterTrap(Method.WaterTrapTrappingTemperature, 25, 3);
        }
        /// <summary>
        /// Trap 1 is preheated, not held at trapping temperature: fan off, full heater output, and
        /// the method's Trap 1 preheat setpoint; Tick calls this only in the preheat branch.
        /// </summary>
        protected override void ControlTrap1()
        {
            Fans.Fan1 = false;
            Instrument.Instrument7200.TemperatureZones.Trap1.Controller.SetHeaterMax(255);
            Instrument.Instrument7200.TemperatureZones.Trap1.Controller.SetSetpoint(Method.Trap1PreheatTemperature);
        }
    }
}
