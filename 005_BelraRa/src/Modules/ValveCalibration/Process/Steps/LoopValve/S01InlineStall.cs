/*
 * Finds the loop valve's inline stall voltage by repeatedly moving the loop valve by -4500 and
 * sampling the loop voltage sensor. Each Tick first requires the trap valve at M1M2 and the loop
 * valve Off. Stage Zero then moves the valve, and Stage One reads a voltage and decides whether to
 * move again. Once five non-rising samples have been counted and the latest reading is 2.0 or
 * above, a fresh loop reading becomes StallVoltage and the timer is stopped; Finish publishes it
 * as the upper loop stall voltage.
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
    internal sealed class S01InlineStall : ValveStepBase
    {
        /// <summary>
        /// Counts non-rising slope samples over the whole step; a rising sample sends the valve
        /// back to move but leaves this count unchanged.
        /// </summary>
        private int _Count;

        internal S01InlineStall(CoreBase core, ProcessParameters parameters)
            : base(core, parameters, ModuleNames.ValveCalibration)
        {
            // The base seeds a trap reading; the loop readings are compared only with each other.
            _Voltages.Clear();
        }

        protected override Boolean Finish()
        {            
            // Copies the measured value to the shared view model before the base finishes the
            // step.
            ValvesCalibrationViewModel.LoopUpperStallVoltage = StallVoltage;

            return base.Finish();
        }      

        protected override void Tick()
        {       
            // Returns early on every call until the valves report their required positions, so the
            // stage machine only advances with the trap at M1M2 and the loop Off.
            try // do not remove
            {
                // set valves
                if (!SetValvesAndGetSuccess(Rotary.Unknown, TrapValvePositions.M1M2, LoopValvePositions.Off))
                    return;

                // process
                switch (Stage)
                {
                    case Stages.Zero:
                        // set valve
                        MoveLoopValve();

                        // next
                        Stage = Stages.One;
                        return;

                    // Slope is the newest reading minus the one before it, rounded to hundredths:
                    // readings 2.47 then 2.45 give -0.02, a counted hit; 2.45 then 2.47 give 0.02,
                    // which sends the valve to move again.
                    case Stages.One:
                        // read voltage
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
                            if (Slope >= 0.01)
                            {
                                Stage = Stages.Zero;
                                return;
                            }
                            else if (Slope <= 0.0)
                            {
                                // With fewer than five hits, or a latest reading below 2.0, the
                                // valve keeps moving; only the fifth or later hit at 2.0 or more
                                // falls through to the break.
                                _Count++;

                                // not enough hits?
                                if (_Count < 5)
                                {
                                    Stage = Stages.Zero;
                                    return;
                                }

                                // check voltage
                                if (_Voltages.Last() < 2.0)
                                {
                                    Stage = Stages.Zero;
                                    return;
                                }
                            }                                                             
                        } // enough samples
                      
                        break;
                } // switch

                // Reads the sensor again rather than reusing the last queued value.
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
            SetStatus(Resources.StateFindingInlineStall);

            MoveValve(RotaryValveTypes.Loop, -4500);
        } // MoveLoopValve


        protected override Boolean Start()
        {
            SetStatus(Resources.StateMovingLoopValveToOffPosition);

            return base.Start();
        } // Start
    } // class S01
} // namespace
