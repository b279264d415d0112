/*
 * Finds the lower stall voltage of the trap valve, mirroring the upper stall search: the valve
 * moves +4500 at a time and readings are checked for a stop in falling voltage rather than rising.
 * Stage Zero moves, and stage One reads into the inherited _Voltages queue and compares the last
 * two. The step ends when five readings in total have shown no fall and the newest is at most 1.4,
 * and Finish stores the value as TrapLowerStallVoltage.
 */
using System;
using System.Linq;
using Belrador.IMS.Enums;
using BelraRa.Infrastructure.Enums;
using BelraRa.Modules.ValveCalibration.Process.Parameters;
using BelraRa.Modules.ValveCalibration.Process.Steps.Base;
using BelraRa.Models.Core.Base;

namespace BelraRa.Modules.ValveCalibration.Process.Steps.TrapValve
{
    internal sealed class S03M2M3Stall : ValveStepBase
    {
        /// <summary>
        /// Total of readings with no fall; not reset between moves.
        /// </summary>
        private int _Count;

        internal S03M2M3Stall(CoreBase core, ProcessParameters parameters)
            : base(core, parameters, "ValveCalibration")
        {
            TimeOutMinutes = 60;
        }

        #region Overrides
        protected override bool Finish()
        {
            ValvesCalibrationViewModel.TrapLowerStallVoltage = StallVoltage;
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
                        MoveTrapValve();
                        Stage = Stages.One;
                        return;

                    case Stages.One:
                        _Voltages.Enqueue(VoltageSensors.Trap.Value);

                        // One reading alone cannot be compared, so the valve moves first.
                        if (_Voltages.Count < 2)
                        {
                            Stage = Stages.Zero;
                            return;
                        }

                        var Difference = Math.Round(_Voltages.Last() - _Voltages.Skip(_Voltages.Count - 2).First(), 2);

                        // A fall of 0.01 or more means the valve is still moving; e.g. 1.52 then
                        // 1.47 gives -0.05, so it moves again.
                        switch (Difference > -0.01)
                        {
                            case false:
                                Stage = Stages.Zero;
                                return;

                            case true:
                                switch (Difference >= 0.0)
                                {
                                    case true:
                                        _Count++;

                                        if (_Count < 5)
                                        {
                                            Stage = Stages.Zero;
                                            return;
                                        }

                                        // A newest reading above 1.4 keeps the valve moving even
                                        // after five non-falling readings.
                                        switch (_Voltages.Last() > 1.4)
                                        {
                                            case true:
                                                Stage = Stages.Zero;
                                                return;
                                        }

                                        break;
                                }
                                break;
                        }

                        break;
                }

                // A fresh read, which may differ from the last queued value.
                StallVoltage = VoltageSensors.Trap.Value;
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
            SetStatus("Finding M2M3 Stall");
            MoveValve(RotaryValveTypes.Trap, 4500);
        }

        /// <summary>
        /// Publishes this status before the base Start; once the valves are in position, the first
        /// move replaces it with the finding-stall status.
        /// </summary>
        protected override bool Start()
        {
            SetStatus("Moving Trap Valve to Off Position");
            return base.Start();
        }

        #endregion
    }
}
