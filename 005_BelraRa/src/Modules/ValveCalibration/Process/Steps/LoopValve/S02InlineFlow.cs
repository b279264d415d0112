/*
 * Measures the loop valve's inline flow voltage by evacuating the system, then stepping the loop
 * valve by -4500 until system pressure rises. Stage Zero opens the pump isolation valve until
 * pressure is at or below the target, then closes it and records the starting pressure. Stage One
 * moves the valve, Stages Two to Four each use up one Tick, and Stage Five checks for a rise of at
 * least 1.0. When the rise is seen, the current loop voltage becomes FlowVoltage and a slightly
 * lower OffVoltage; Finish closes the pump isolation valve and publishes both to the view model.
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
    internal sealed class S02InlineFlow : ValveStepBase
    {
        /// <summary>
        /// Stage Zero keeps pumping while system pressure is above this value.
        /// </summary>
        private Int32 _TargetSystemPressure = 5;  // psia

        internal S02InlineFlow(CoreBase core, ProcessParameters parameters)
            : base(core, parameters, ModuleNames.ValveCalibration)
        {
            TimeOutMinutes = 60;
        }

        protected override Boolean Finish()
        {
            StopPumpIsoValve();

            ValvesCalibrationViewModel.LoopUpperFlowVoltage = FlowVoltage;
            ValvesCalibrationViewModel.LoopUpperOffVoltage = OffVoltage;

            return base.Finish();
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

                    // Stages Two to Four do nothing but advance, putting three Tick calls between
                    // a valve move and the pressure check.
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

                    // Example: starting at 4.2, a reading of 5.0 is below 5.2 and triggers another
                    // move, while 5.3 ends the step.
                    case Stages.Five:                        
                        //check pressure
                        if (PressureSensors.System.Value < InitialSystemPressure + 1.0)
                        {
                            // Going back to Stage One rather than Zero moves the valve again
                            // without re-evacuating or resetting the starting pressure.
                            Stage = Stages.One;
                            return;
                        } // check pressure

                        break;
                } // switch

                FlowVoltage = VoltageSensors.Loop.Value;
                // Off voltage is the flow reading less 0.020, rounded to hundredths: a reading of
                // 3.456 gives 3.436, which rounds to 3.44.
                OffVoltage = Math.Round(VoltageSensors.Loop.Value - 0.020, 2);

                StopTimer();
            }
            catch (Exception e)
            {
                SetError(e.Message, true);
            } // catch
        } // Tick


        private void MoveLoopValve()
        {
            SetStatus("Finding Inline Flow");

            MoveValve(RotaryValveTypes.Loop, -4500);            
        } // MoveLoopValve
    } // class
} // namespace
