/*
 * Runs a timed pre-flush of M1 with no state of its own: each tick re-derives everything from the
 * base class's Elapsed time. Each tick sets the C2F carrier and the bypass, moves the valves to
 * N/M2M3/Flush, and holds the traps with the C2 heater off. It then keeps M1DesorbIn and the evac
 * control valve open until PreM1GasFlushDuration seconds have passed, and finally closes the valve
 * and stops the timer. A zero duration skips the step.
 */
using Belrador.IMS.Enums;
using Belrador.SL2.Models.Base;
using BelraRa.Data.Enums;
using BelraRa.Infrastructure.Enums;
using BelraRa.Modules.C117.Process.Parameters;
using BelraRa.Modules.C117.Process.Steps;
using BelraRa.Models.Core.Base;

namespace BelraRa.Modules.C117.Process.Steps
{
    /// <summary>
    /// M1 Preflush
    /// </summary>
    internal sealed class S12A_M1Preflush : C117StepBase
    {
        #region ctor

        public S12A_M1Preflush(CoreBase core, C117Parameters parameters)
            : base(core, parameters, "12A")
        {
            Description = "M1 Pre Flush";
        }

        #endregion ctor

        protected override void UpdateCSVStepValues()
        {
            // Records the parameter's name, not its value.
            UpdateCSVItem("Duration", nameof(Method.PreM1GasFlushDuration));
            UpdateCSV_IMSValvePositions(EightPortValvePositions.N, TrapValvePositions.M2M3, LoopValvePositions.Flush);
            UpdateCSVItem("C2Trap", "Off");
            UpdateCSVItem(nameof(Valves.CtsEvacReservoir), ConvertTrueFalseToOnOff(false));
            UpdateCSVItem(nameof(Valves.CtsResIsoValve), ConvertTrueFalseToOnOff(false));
            UpdateCSVItem(nameof(Valves.CtsEvacControlValve), ConvertTrueFalseToOnOff(true));
        }

        protected override bool Finish()
        {
            RecordEndOfStepData();
            TurnOffAllValves(false, true, true);
            return base.Finish();
        }

        protected override void Tick()
        {
            // A zero duration stops the timer on the first tick, before any valve is touched.
            if (Method.PreM1GasFlushDuration == 0)
            {
                StopTimer();
                return;
            }

            // Set before the valve move, so it follows IsC2CC2FBakeEnabled even on ticks that
            // return early while the valves are moving.
            Valves.C2FCarrier = Method.IsC2CC2FBakeEnabled;

            if (!SetValvesAndGetSuccess(EightPortValvePositions.N, TrapValvePositions.M2M3, LoopValvePositions.Flush)) { return; }

            // The configured bypass valve type decides which output is opened: C2Divert for AC,
            // DCCarrierBypass otherwise.
            if (Configuration.BypassValveType.IsAC()) { Valves.C2Divert = true; } else { Valves.DCCarrierBypass = true; }

            ControlAllTraps();
            Valves.M1DesorbIn = true;

            var targetValue = Method.PreM1GasFlushDuration;
            // For a 30-second duration, a tick at 29.6 s shows "Preflush M1 30 (30) sec" because
            // N0 rounds, and the first tick at 30 s or later closes the valve.
            if (Elapsed.TotalSeconds < targetValue)
            {
                Valves.CtsEvacControlValve = true;
                SetStatus($"Preflush M1 {Elapsed.TotalSeconds.ToString("N0")} ({targetValue.ToString("N0")}) sec");
                return;
            }

            // The evac control valve is closed before StopTimer, so it does not stay open past the
            // flush.
            Valves.CtsEvacControlValve = false;
            StopTimer();
        }

        protected override void ControlTrap1()
        {
            ControlHeater1(Method.Trap1TrappingTemperature);
        }

        protected override void ControlTrap2()
        {
            ControlHeater2(Method.Trap2TrappingTemperature);
        }

        /// <summary>
        /// The C2 trap is left unheated here: its fan is off, its heater cap is 0 and its setpoint
        /// is 30.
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
    }
}
