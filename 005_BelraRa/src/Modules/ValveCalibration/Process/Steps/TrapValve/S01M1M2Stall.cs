/*
 * Moves the trap valve in steps of -4500 until its voltage stops climbing and records the level
 * reached as TrapUpperStallVoltage. Each Tick either issues a move (stage Zero) or takes and
 * compares a reading (stage One), so moves and readings alternate, with readings queued in the
 * inherited _Voltages. The step ends once five readings in total have shown no rise and the newest
 * is at least 2.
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
    internal sealed class S01M1M2Stall : ValveStepBase
    {
        /// <summary>
        /// Incremented on each reading whose rounded change is zero or less and never reset, so
        /// earlier rising readings do not restart it.
        /// </summary>
        private int _Count;

        internal S01M1M2Stall(CoreBase core, ProcessParameters parameters)
            : base(core, parameters, "ValveCalibration")
        {
            TimeOutMinutes = 60;
        }

        #region Overrides
        protected override bool Finish()
        {
            ValvesCalibrationViewModel.TrapUpperStallVoltage = StallVoltage;
            return base.Finish();
        }

        protected override void Tick()
        {
            try
            {
                // Until SetValvesAndGetSuccess succeeds for these positions, each tick returns
                // without acting.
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

                        if (_Voltages.Count < 2)
                        {
                            Stage = Stages.Zero;
                            return;
                        }

                        // Skip(Count - 2).First() is the second-newest reading; e.g. 2.40 then
                        // 2.40 gives 0.00, which counts as no rise.
                        var Difference = Math.Round(_Voltages.Last() - _Voltages.Skip(_Voltages.Count - 2).First(), 2);

                        switch (Difference < 0.01)
                        {
                            case false:
                                Stage = Stages.Zero;
                                return;

                            case true:
                                switch (Difference <= 0.0)
                                {
                                    case true:
                                        _Count++;

                                        // Fewer than five non-rising readings so far: move once
                                        // more.
                                        if(_Count < 5)
                                        {
                                            Stage = Stages.Zero;
                                            return;
                                        }

                                        switch (_Voltages.Last() < 2d)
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

                // Read again here, so the stored value can differ from the last queued reading.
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
            SetStatus("Finding M1M2 Stall");
            MoveValve(RotaryValveTypes.Trap, -4500);
        }

        #endregion
    }
}
