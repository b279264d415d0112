/*
 * Records the trap valve's upper flow voltage by pumping the system down to 5 psia or less, then
 * moving the trap -4500 at a time until system pressure rises at least 1.0 above the pumped-down
 * level. The trap reading at that point is stored as TrapUpperFlowVoltage, with
 * TrapUpperOffVoltage set 0.02 below it.
 */
using System;
using Belrador.IMS.Enums;
using BelraRa.Infrastructure.Enums;
using BelraRa.Modules.ValveCalibration.Process.Parameters;
using BelraRa.Modules.ValveCalibration.Process.Steps.Base;
using BelraRa.Models.Core.Base;

namespace BelraRa.Modules.ValveCalibration.Process.Steps.TrapValve
{
    internal sealed class S02M1M2Flow : ValveStepBase
    {
        private readonly int _TargetSystemPressure = 5;

        internal S02M1M2Flow(CoreBase core, ProcessParameters parameters)
            : base(core, parameters, "ValveCalibration")
        {
            TimeOutMinutes = 60d;
        }

        #region Overrides
        protected override bool Finish()
        {
            ValvesCalibrationViewModel.TrapUpperFlowVoltage = FlowVoltage;
            ValvesCalibrationViewModel.TrapUpperOffVoltage = OffVoltage;
            return base.Finish();
        }

        protected override void Tick()
        {
            try
            {
                // Each tick first waits for these valve positions.
                if (!SetValvesAndGetSuccess(EightPortValvePositions.Setpoint, TrapValvePositions.Off, LoopValvePositions.Inline))
                    return;

                switch (Stage)
                {
                    case Stages.Zero:
                        // Above target, the pump isolation valve is started and stage Zero repeats
                        // on the next tick.
                        if (PressureSensors.System.Value > _TargetSystemPressure)
                        {
                            SetStatus(String.Format("Evacuating System Pressure below {0} psia", _TargetSystemPressure.ToString()));
                            StartPumpIsoValve();
                            return;
                        }
                        StopPumpIsoValve();
                        // The baseline is captured after pumping stops, so the required rise is
                        // measured from here.
                        InitialSystemPressure = PressureSensors.System.Value;
                        Stage = Stages.One;
                        return;

                    case Stages.One:
                        MoveTrapValve();
                        Stage = Stages.Two;
                        return;

                    // Stages Two to Four only advance, leaving three ticks after each move before
                    // pressure is checked.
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

                        // E.g. a baseline of 4.6 needs 5.6 or more; below that the valve moves
                        // again.
                        if (PressureSensors.System.Value < (InitialSystemPressure + 1.0))
                        {
                            Stage = Stages.One;
                            return;
                        }
                        break;
                }

                FlowVoltage = VoltageSensors.Trap.Value;
                // E.g. a trap reading of 3.18 gives an off voltage of 3.16.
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
