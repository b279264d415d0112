/*
 * Measures the trap valve's lower flow voltage the same way as the upper one but moving +4500:
 * pump to 5 psia or below, note the pressure, then move until pressure rises at least 1.0 above
 * it. The reading then becomes TrapLowerFlowVoltage, and OffVoltage is placed 0.02 above it rather
 * than below.
 */
using System;
using Belrador.IMS.Enums;
using BelraRa.Infrastructure.Enums;
using BelraRa.Modules.ValveCalibration.Process.Parameters;
using BelraRa.Modules.ValveCalibration.Process.Steps.Base;
using BelraRa.Models.Core.Base;

namespace BelraRa.Modules.ValveCalibration.Process.Steps.TrapValve
{
    internal sealed class S04M2M3Flow : ValveStepBase
    {
        private readonly int _TargetSystemPressure = 5;

        internal S04M2M3Flow(CoreBase core, ProcessParameters parameters)
            : base(core, parameters, "ValveCalibration")
        {
            TimeOutMinutes = 60d;
        }

        #region Overrides
        protected override bool Finish()
        {
            ValvesCalibrationViewModel.TrapLowerFlowVoltage = FlowVoltage;
            ValvesCalibrationViewModel.TrapLowerOffVoltage = OffVoltage;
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
                        // Until pressure is at or below 5, the pump isolation valve runs and stage
                        // Zero repeats.
                        if (PressureSensors.System.Value > _TargetSystemPressure)
                        {
                            SetStatus(String.Format("Evacuating System Pressure below {0} psia", _TargetSystemPressure.ToString()));
                            StartPumpIsoValve();
                            return;
                        }
                        StopPumpIsoValve();
                        // Baseline for the 1.0 rise checked in stage Five.
                        InitialSystemPressure = PressureSensors.System.Value;
                        Stage = Stages.One;
                        return;

                    case Stages.One:
                        MoveTrapValve();
                        Stage = Stages.Two;
                        return;

                    // Three pass-through stages delay the pressure check until the fourth tick
                    // after a move.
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

                        // E.g. a baseline of 3.9 needs at least 4.9; otherwise stage One moves the
                        // valve again.
                        if (PressureSensors.System.Value < (InitialSystemPressure + 1.0))
                        {
                            Stage = Stages.One;
                            return;
                        }
                        break;
                }

                FlowVoltage = VoltageSensors.Trap.Value;
                // Offset upward here; e.g. a reading of 1.33 gives 1.35.
                OffVoltage = Math.Round(VoltageSensors.Trap.Value + 0.02, 2);
                StopTimer();
            }

            catch (Exception ex)
            {
                // Exceptions from any stage are turned into an error through SetError with true
                // instead of escaping Tick.
                SetError(ex.Message, true);
            }
        }
        #endregion

        #region Helpers
        private void MoveTrapValve()
        {
            SetStatus("Finding M2M3 Flow");
            MoveValve(RotaryValveTypes.Trap, 4500);
        }

        #endregion
    }
}
