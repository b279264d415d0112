/*
 * Measures the loop valve's flush flow voltage with the same evacuate, move, wait and check
 * sequence as the inline flow step, but moves the loop valve by +4500. Tick only proceeds with the
 * trap at M1M2 and the loop Off. Stage Zero pumps the system down to the target and records the
 * starting pressure, Stage One moves the valve, Stages Two to Four each pass one call, and Stage
 * Five moves again until pressure has risen by at least 1.0. The final loop voltage becomes
 * FlowVoltage, OffVoltage is set 0.020 above it, and Finish publishes both as the lower loop
 * values.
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

namespace BelraRa.Modules.ValveCalibration.Process.Steps.LoopValve
{
    internal sealed class S04FlushFlow : ValveStepBase
    {
        private Int32 _TargetSystemPressure = 5;  // psia

        internal S04FlushFlow(CoreBase core, ProcessParameters parameters)
            : base(core, parameters, ModuleNames.ValveCalibration)
        {
            TimeOutMinutes = 60;
        }

        protected override Boolean Finish()
        {
            ValvesCalibrationViewModel.LoopLowerFlowVoltage = FlowVoltage;
            ValvesCalibrationViewModel.LoopLowerOffVoltage = OffVoltage;

            return base.Finish();
        }

        /// <summary>
        /// Sets a skipping status and returns true to the calling base logic.
        /// </summary>
        protected override Boolean Skip()
        {
            SetStatus(Resources.StatesSkipping);
            return true;
        }

        protected override void Tick()
        {
            try // do not remove
            {
                // set valves
                if (!SetValvesAndGetSuccess(Rotary.Unknown, TrapValvePositions.M1M2, LoopValvePositions.Off))
                    return;

                switch (Stage)
                {
                    case Stages.Zero:
                        // pump?
                        if (PressureSensors.System.Value > _TargetSystemPressure)
                        {
                            SetStatus(String.Format(Resources.StatesEvacuatingSystemBelow, _TargetSystemPressure.ToString()));

                            // The pump isolation valve stays open across calls while pressure
                            // reads above 5, and it is closed on the first call that finds
                            // pressure at or below that value.
                            StartPumpIsoValve();
                            return;
                        } // pump

                        StopPumpIsoValve();

                        InitialSystemPressure = PressureSensors.System.Value;

                        // next
                        Stage = Stages.One;
                        return;

                    case Stages.One:
                        // move valves
                        MoveLoopValve();

                        // next
                        Stage = Stages.Two;
                        return;

                    case Stages.Two:
                        // next
                        Stage = Stages.Three;
                        return;

                    case Stages.Three:
                        // next
                        Stage = Stages.Four;
                        return;

                    case Stages.Four:
                        // next
                        Stage = Stages.Five;
                        return;

                    // Pressure must reach the starting value plus 1.0: starting from 3.0, a
                    // reading of 3.9 moves the valve again, while 4.0 ends the step.
                    case Stages.Five:                        
                        //check pressure
                        if (PressureSensors.System.Value < InitialSystemPressure + 1.0)
                        {
                            Stage = Stages.One;
                            return;
                        } // check pressure

                        break;
                } // switch

                FlowVoltage = VoltageSensors.Loop.Value;
                // Off voltage sits 0.020 above the flow reading, rounded to hundredths: 0.812
                // gives 0.832, which rounds to 0.83.
                OffVoltage = Math.Round(VoltageSensors.Loop.Value + 0.020, 2);

                StopTimer();
            }
            catch (Exception e)
            {                
                SetError(e.Message, true);
            } // catch
        } // Tick


        private void MoveLoopValve()
        {
            SetStatus(Resources.StateFindingFlushFlow);

            MoveValve(RotaryValveTypes.Loop, 4500);            
        } // MoveLoopValve
    } // class
} // namespace
