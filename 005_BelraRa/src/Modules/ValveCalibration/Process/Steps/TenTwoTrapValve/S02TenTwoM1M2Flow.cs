/*
 * Measures the TenPort trap flow voltage: it pumps the system to at most 5 psia, notes that
 * pressure, then moves the trap valve -4500 at a time until pressure climbs 1.0 above the noted
 * value. The trap voltage then read becomes FlowVoltage, and a value 0.02 lower becomes
 * OffVoltage; Finish writes both to the view model.
 */
using System;
using Belrador.IMS.Enums;
using BelraRa.Infrastructure.Enums;
using BelraRa.Modules.ValveCalibration.Process.Parameters;
using BelraRa.Modules.ValveCalibration.Process.Steps.Base;
using BelraRa.Models.Core.Base;

namespace BelraRa.Modules.ValveCalibration.Process.Steps.TenTwoTrapValve
{
    internal sealed class S02TenTwoM1M2Flow : ValveStepBase
    {
        /// <summary>
        /// Pressure limit for stage Zero; the same value appears in the status text.
        /// </summary>
        private readonly int _TargetSystemPressure = 5;

        internal S02TenTwoM1M2Flow(CoreBase core, ProcessParameters parameters)
            : base(core, parameters, "ValveCalibration")
        {
            TimeOutMinutes = 60d;
        }

        #region Overrides
        protected override bool Finish()
        {
            ValvesCalibrationViewModel.TenPortTrapUpperFlowVoltage = FlowVoltage;
            ValvesCalibrationViewModel.TenPortTrapUpperOffVoltage = OffVoltage;
            return base.Finish();
        }

        protected override void Tick()
        {
            try
            {
                if (!SetValvesAndGetSuccess(EightPortValvePositions.Setpoint, TrapValvePositions.Off, LoopValvePositions.Inline))
                    return;

                switch (Stage)
                {
                    case Stages.Zero:
                        // Pumping continues across ticks through StartPumpIsoValve until pressure
                        // is 5 or below.
                        if (PressureSensors.System.Value > _TargetSystemPressure)
                        {
                            SetStatus(String.Format("Evacuating System Pressure below {0} psia", _TargetSystemPressure.ToString()));
                            StartPumpIsoValve();
                            return;
                        }
                        StopPumpIsoValve();
                        // The rise checked in stage Five is measured from this baseline.
                        InitialSystemPressure = PressureSensors.System.Value;
                        Stage = Stages.One;
                        return;

                    case Stages.One:
                        MoveTrapValve();
                        Stage = Stages.Two;
                        return;

                    // Stages Two, Three and Four just pass through, so pressure is read on the
                    // fourth tick after a move.
                    case Stages.Two:
                        Stage = Stages.Three;
                        return;

                    case Stages.Three:
                        Stage = Stages.Four;
                        return;

                    case Stages.Four:
                        Stage = Stages.Five;
                        return;

                    case Stages.Five:

                        // If pressure is under baseline plus 1.0 the cycle returns to stage One
                        // for another move; e.g. a 4.0 baseline needs 5.0.
                        if (PressureSensors.System.Value < (InitialSystemPressure + 1.0))
                        {
                            Stage = Stages.One;
                            return;
                        }
                        break;
                }

                FlowVoltage = VoltageSensors.Trap.Value;
                // Rounded to two places; a reading of 2.47 becomes 2.45.
                OffVoltage = Math.Round(VoltageSensors.Trap.Value - 0.02, 2);
                StopTimer();
            }

            catch (Exception ex)
            {
                SetError(ex.Message, true);
            }
        }
        #endregion

        #region Helpers
        private void MoveTrapValve()
        {
            SetStatus("Finding M1M2 Flow");
            MoveValve(RotaryValveTypes.Trap, -4500);
        }
        #endregion
    }
}
