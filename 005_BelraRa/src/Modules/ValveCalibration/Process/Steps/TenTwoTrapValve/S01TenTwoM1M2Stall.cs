/*
 * Finds the upper stall voltage of the trap valve by moving it -4500 at a time until its voltage
 * stops rising. Tick is called repeatedly and alternates between a move in stage Zero and a
 * reading in stage One, keeping readings in the inherited _Voltages queue. When enough non-rising
 * readings have been seen and the last is at least 2, the timer stops and Finish stores the result
 * as TenPortTrapUpperStallVoltage.
 */
using System;
using System.Linq;
using Belrador.IMS.Enums;
using BelraRa.Infrastructure.Enums;
using BelraRa.Modules.ValveCalibration.Process.Parameters;
using BelraRa.Modules.ValveCalibration.Process.Steps.Base;
using BelraRa.Models.Core.Base;

namespace BelraRa.Modules.ValveCalibration.Process.Steps.TenTwoTrapValve
{
    internal sealed class S01TenTwoM1M2Stall : ValveStepBase
    {
        /// <summary>
        /// Counts non-rising readings over the whole step; nothing resets it, so the five need not
        /// be consecutive.
        /// </summary>
        private int _Count;

        internal S01TenTwoM1M2Stall(CoreBase core, ProcessParameters parameters)
            : base(core, parameters, "ValveCalibration")
        {
            TimeOutMinutes = 60;
        }

        #region Overrides
        protected override bool Finish()
        {
            ValvesCalibrationViewModel.TenPortTrapUpperStallVoltage = StallVoltage;
            return base.Finish();
        }

        protected override void Tick()
        {
            try
            {
                // No stage runs until the three valves report these positions.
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

                        // The first reading has nothing to compare with, so the valve moves again.
                        if (_Voltages.Count < 2)
                        {
                            Stage = Stages.Zero;
                            return;
                        }

                        // Newest reading minus the one before it; e.g. 2.31 then 2.34 gives 0.03,
                        // which is at least 0.01, so the valve keeps moving.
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

                                        if (_Count < 5)
                                        {
                                            Stage = Stages.Zero;
                                            return;
                                        }

                                        // A reading below 2 keeps the valve moving even after five
                                        // non-rising readings.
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

                // Takes a fresh sensor read rather than the last queued value.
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
