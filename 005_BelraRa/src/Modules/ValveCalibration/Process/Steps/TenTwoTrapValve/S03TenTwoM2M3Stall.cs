/*
 * Finds the ten-port trap valve's M2M3 stall voltage by moving the trap valve by +4500 and
 * sampling the trap voltage sensor. Every Tick requires the trap valve Off and the loop valve
 * Inline. Stage Zero moves the valve, and Stage One reads a voltage and decides whether to move
 * again. When five non-falling samples have been counted and the latest reading is 1.4 or less, a
 * fresh trap reading becomes StallVoltage and the timer stops; Finish stores it as the lower
 * ten-port trap stall voltage.
 */
using Belrador.Common.Collections;
using Belrador.IMS.Enums;
using Rotary = Belrador.IMS.Enums.EightPortValvePositions;
using BelraRa.Infrastructure.Enums;
using BelraRa.Modules.Configuration.Models;
using BelraRa.Modules.ValveCalibration.Process.Parameters;
using BelraRa.Modules.ValveCalibration.Process.Steps.Base;
using BelraRa.Modules.ValveCalibration.ViewModels;
using BelraRa.Models.Core.Base;
using BelraRa.Utilities.Constants;
using System;
using System.Linq;

namespace BelraRa.Modules.ValveCalibration.Process.Steps.TenTwoTrapValve
{
    internal sealed class S03TenTwoM2M3Stall : ValveStepBase
    {
        private int _Count;

        /// <summary>
        /// Unlike the loop stall steps, this constructor keeps the trap reading the base seeded
        /// into _Voltages, so the first Stage One sample already has a predecessor and its slope is
        /// taken against the reading from construction.
        /// </summary>
        internal S03TenTwoM2M3Stall(CoreBase core, ProcessParameters parameters)
            : base(core, parameters, ModuleNames.ValveCalibration)
        {
            TimeOutMinutes = 60;
        }

        protected override Boolean Finish()
        {
            ValvesCalibrationViewModel.TenPortTrapLowerStallVoltage = StallVoltage;
            return base.Finish();
        }

        protected override void Tick()
        {
            try // do not remove
            {
                if (!SetValvesAndGetSuccess(Rotary.Unknown, TrapValvePositions.Off, LoopValvePositions.Inline))
                    return;

                switch (Stage)
                {
                    case Stages.Zero:
                        // set valve
                        MoveTrapValve();

                        // next
                        Stage = Stages.One;
                        return;

                    // Example: a previous reading of 1.10 and a new one of 1.08 give a slope of
                    // -0.02 and another move, while a new reading of 1.10 gives 0.0 and counts a
                    // hit.
                    case Stages.One:
                        // get voltage
                        _Voltages.Enqueue(VoltageSensors.Trap.Value);

                        // not enough?
                        if (_Voltages.Count < 2)
                        {
                            Stage = Stages.Zero;
                            return;
                        }
                        else
                        {
                            // get slope
                            var Slope = Math.Round(_Voltages.Last() - _Voltages.Skip(_Voltages.Count - 2).First(), 2);

                            // check slope
                            if (Slope <= -0.01)
                            {
                                Stage = Stages.Zero;
                                return;
                            }
                            else if (Slope >= 0.0)
                            {
                                // A hit is kept even if later samples fall; only the fifth or
                                // later hit with a reading of 1.4 or below reaches the break.
                                _Count++;

                                // not enough hits?
                                if (_Count < 5)
                                {
                                    Stage = Stages.Zero;
                                    return;
                                }

                                // check voltage
                                if (_Voltages.Last() > 1.4)
                                {
                                    Stage = Stages.Zero;
                                    return;
                                }
                            } // check stall
                        } // enough samples
                            
                        break;
                } // switch

                StallVoltage = VoltageSensors.Trap.Value;

                StopTimer();
            }
            catch (Exception e)
            {
                SetError(e.Message, true);
            }
        }

        private void MoveTrapValve()
        {
            SetStatus(Resources.StateFindingM2M3Stall);

            MoveValve(RotaryValveTypes.Trap, 4500);
        } // MoveTrapValve

        protected override Boolean Start()
        {
            SetStatus(Resources.StateMovingTrapValveToOffPosition);

            return base.Start();
        } // Start
    } // class
} // namespace
