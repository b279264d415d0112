/*
 * Finds the loop valve's flush stall voltage, mirroring the inline stall step: each move uses
 * +4500 instead of -4500, and the loop voltage is expected to fall. Tick waits for the trap at
 * M1M2 and the loop Off, then alternates between moving the valve in Stage Zero and sampling the
 * loop voltage in Stage One. After five non-falling samples have been counted and the latest
 * reading is 1.2 or less, a fresh loop reading becomes StallVoltage and the timer stops; Finish
 * stores it as the lower loop stall voltage.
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

namespace BelraRa.Modules.ValveCalibration.Process.Steps.LoopValve
{
    internal sealed class S03FlushStall : ValveStepBase
    {
        /// <summary>
        /// Running total of non-falling slope samples during the step; a falling sample moves the
        /// valve again but leaves the count as it is.
        /// </summary>
        private int _Count;

        internal S03FlushStall(CoreBase core, ProcessParameters parameters)
            : base(core, parameters, ModuleNames.ValveCalibration)
        {
            TimeOutMinutes = 60;
            // The base seeds a trap reading; the loop readings are compared only with each other.
            _Voltages.Clear();
        }

        protected override Boolean Finish()
        {
            ValvesCalibrationViewModel.LoopLowerStallVoltage = StallVoltage;

            return base.Finish();
        }

        protected override void Tick()
        {
            try // do not remove
            {
                // set valves
                if (!SetValvesAndGetSuccess(Rotary.Unknown, TrapValvePositions.M1M2, LoopValvePositions.Off))
                    return;

                // process
                switch (Stage)
                {
                    case Stages.Zero:
                        // set valves
                        MoveLoopValve();

                        // next
                        Stage = Stages.One;
                        return;

                    // Slope is the latest reading minus the previous one, rounded to hundredths:
                    // 0.95 then 0.93 gives -0.02 and another move, while 0.93 then 0.93 gives 0.0
                    // and counts a hit.
                    case Stages.One:
                        // get voltage
                        _Voltages.Enqueue(VoltageSensors.Loop.Value);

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
                            else if(Slope >= 0.0)
                            {
                                // Fewer than five hits, or a latest reading above 1.2, means
                                // another move; only the fifth or later hit at 1.2 or below falls
                                // through to the break.
                                _Count++;

                                // not enough hits?
                                if (_Count < 5)
                                {
                                    Stage = Stages.Zero;
                                    return;
                                }

                                // check voltage
                                if (_Voltages.Last() > 1.2)
                                {
                                    Stage = Stages.Zero;
                                    return;
                                }                                                        
                            } // check stall
                        } // enough samples

                        break;
                } // switch

                // Takes a new sensor reading instead of the last queued sample.
                StallVoltage = VoltageSensors.Loop.Value;

                StopTimer();
            }
            catch (Exception e)
            {
                SetError(e.Message, true);
            } // catch
        } // Tick


        private void MoveLoopValve()
        {
            SetStatus(Resources.StateFindingFlushStall);

            MoveValve(RotaryValveTypes.Loop, 4500);
        } // MoveLoopValve


        protected override Boolean Start()
        {
            SetStatus(Resources.StateMovingLoopValveToOffPosition);

            return base.Start();
        } // Start
    } // class
} // namespace
