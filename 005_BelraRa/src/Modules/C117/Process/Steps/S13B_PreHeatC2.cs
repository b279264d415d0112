/*
 * Heats the C2 trap to the method's preheat temperature with the valves in
 * FillMethaneIsolation/M1M2/Off, then holds it for C2PreheatHoldDuration minutes. Start switches
 * the C2 zone to alias mode with the preheat value, and Finish switches alias mode off again. Each
 * tick positions the valves and does nothing else until that succeeds, then drives all traps. The
 * C2 heater itself is set by the ControlC2Trap override. The two private fields latch the change
 * from heating to holding.
 */
using System;
using Belrador.IMS.Enums;
using Belrador.SL2.Interfaces;
using BelraRa.Infrastructure.Enums;
using BelraRa.Modules.C117.Process.Parameters;
using BelraRa.Models.Core.Base;

namespace BelraRa.Modules.C117.Process.Steps
{
    internal sealed class S13B_PreHeatC2 : C117StepBase
    {
        /// <summary>
        /// Set on the first tick the trap comes within 10 degrees of the target. After that the
        /// temperature check is skipped, so a later dip neither restarts heating nor resets the
        /// hold.
        /// </summary>
        private bool _PreheatFinished;
        /// <summary>
        /// Null until the hold begins; the hold is then timed by wall clock from this moment.
        /// </summary>
        private DateTime? _PreheatHoldStartTime;

        public S13B_PreHeatC2(CoreBase core, C117Parameters parameters)
            : base(core, parameters, "13B")
        {
            Description = "Preheat C2 Trap";
        }

        protected override void UpdateCSVStepValues()
        {
            UpdateCSVItem("Duration", "Until setpoint reached");
            UpdateCSV_IMSValvePositions(EightPortValvePositions.FillMethaneIsolation, TrapValvePositions.M1M2, LoopValvePositions.Off);
            UpdateCSVItem("CtsResIsoValve", ConvertTrueFalseToOnOff(false));
            UpdateCSVItem("CtsEvacReservoir", ConvertTrueFalseToOnOff(false));
            UpdateCSVItem("C2Trap", $"{TemperatureZoneAliases.Preheat}");
            UpdateCSVItem("Trap1", $"{TemperatureZoneAliases.Off}");
        }

        protected override bool Finish()
        {
            RecordEndOfStepData();
            Instrument.Instrument7200.TemperatureZones.C2Trap.Controller.DisableSetpointAlias();
            Valves.TurnOffAllValves();
            return base.Finish();
        }

        protected override bool Start()
        {
            Instrument.Instrument7200.TemperatureZones.C2Trap.Controller.EnableSetpointAlias(); // Enable The ability to use the Alias (vs the number number)
            Instrument.Instrument7200.TemperatureZones.C2Trap.Controller.SetSetpointAlias(Method.C2PreheatTemperature); // Set the Alias to the desired temp
            return base.Start();
        }

        protected override void Tick()
        {
            if (!SetValvesAndGetSuccess(EightPortValvePositions.FillMethaneIsolation, TrapValvePositions.M1M2, LoopValvePositions.Off))
                return;

            ControlAllTraps();

            if (!_PreheatFinished)
            {
                // With a preheat temperature of 150, a reading of 139 keeps heating, while 140 or
                // more starts the hold.
                if (Instrument.Instrument7200.TemperatureZones.C2Trap.Value < Method.C2PreheatTemperature - 10)
                {
                    SetStatus($"Preheating C2 Trap {Instrument.Instrument7200.TemperatureZones.C2Trap.Status}");
                    return;
                }
            }

            if (!_PreheatHoldStartTime.HasValue)
            {
                _PreheatHoldStartTime = DateTime.Now;
                _PreheatFinished = true;
            }

            // The cast cannot fail, because the block above assigns the start time before this
            // line is reached.
            var minutes = DateTime.Now.Subtract((DateTime) _PreheatHoldStartTime).TotalMinutes;
            if (minutes < Method.C2PreheatHoldDuration)
            {
                SetStatusByMinutes("Preheat Hold", minutes, Method.C2PreheatHoldDuration);
                return;
            }

            StopTimer();
        }

        protected override void ControlC2FTrap()
        {
            ControlC2FTrap(Method.C2FTrappingTemperature, 25, 3, -1);
        }

        protected override void ControlWaterTrap()
        {
            ControlWaterTrap(Method.WaterTrapTrappingTemperature, 25, 3, -1);
        }

        protected override void ControlC2Trap()
        {
            Fans.C2TrapFan = false;
            Instrument.Instrument7200.TemperatureZones.C2Trap.Controller.SetHeaterMax(200);
            // The controller aims 2 degrees above the value Tick compares against, with the fan
            // off and heater max 200.
            Instrument.Instrument7200.TemperatureZones.C2Trap.Controller.SetSetpoint(Method.C2PreheatTemperature + 2);
        }

        protected override void ControlTrap1()
        {
            ControlHeater1(25, 0, 3, 3);
        }

        protected override void ControlTrap2()
        {
            ControlHeater2(Method.Trap2M1M2Temperature - 10, 25, -3, 1);
        }
    }
}
