/*
 * Measures the ten-port trap valve's M2M3 flow voltage and requires the trap valve Off and the
 * loop valve Inline on every Tick. Stage Zero evacuates the system through the pump isolation
 * valve until pressure is at or below the target, then records the starting pressure. Stage One
 * moves the trap valve by +4500, Stages Two to Four each take one call, and Stage Five repeats the
 * move until pressure has risen by at least 1.0. The trap voltage at that moment becomes
 * FlowVoltage, with OffVoltage 0.020 above it, and Finish stores both as the lower ten-port trap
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

namespace BelraRa.Modules.ValveCalibration.Process.Steps.TenTwoTrapValve
{
    internal sealed class S04TenTwoM2M3Flow : ValveStepBase
    {
        private Int32 _TargetSystemPressure = 5;  // psia

        internal S04TenTwoM2M3Flow(CoreBase core, ProcessParameters parameters)
            : base(core, parameters, ModuleNames.ValveCalibration)
        {
            TimeOutMinutes = 60;
        }

        protected override Boolean Finish()
        {
            ValvesCalibrationViewModel.TenPortTrapLowerFlowVoltage = FlowVoltage;
            ValvesCalibrationViewModel.TenPortTrapLowerOffVoltage = OffVoltage;

            return base.Finish();
        }

        protected override void Tick()
        {
            try // do not remove
            {
                // set valves
                if (!SetValvesAndGetSuccess(Rotary.Unknown, TrapValvePositions.Off, LoopValvePositions.Inline))
                    return;

                switch (Stage)
                {
                    // Opening the pump isolation valve and returning keeps the step in Stage Zero
                    // until a later call sees pressure at or below 5.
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
                        MoveTrapValve();

                        // next
                        Stage = Stages.Two;
                        return;

                    // These pass-through stages put three extra calls between each trap valve move
                    // and the pressure check.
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

                    case Stages.Five:                        
                        //check pressure
                        if (PressureSensors.System.Value < InitialSystemPressure + 1.0)
                        {
                            // Returning to Stage One rather than Zero moves the valve again
                            // without re-evacuating or resetting the starting pressure.
                            Stage = Stages.One;
                            return;
                        } // check pressure

                        break;
                } // switch

                FlowVoltage = VoltageSensors.Trap.Value;
                // Example: a trap reading of 1.234 gives 1.254, which rounds to 1.25.
                OffVoltage = Math.Round(VoltageSensors.Trap.Value + 0.020, 2);

                StopTimer();
            }
            catch (Exception e)
            {
                SetError(e.Message, true);
            } // catch
        } // Tick


        private void MoveTrapValve()
        {
            SetStatus(Resources.StateFindingM2M3Flow);

            MoveValve(RotaryValveTypes.Trap, 4500);            
        } // MoveTrapValve
    } // class
} // namespace
