/*
 * Runs a pulse evacuation of the system as one step. Each tick sets the front, M2M3 and inline
 * valve positions, holds both trap heaters at their trapping temperatures, and then moves a small
 * state machine from Evac to Press to Finish. Evac opens three valves until system pressure falls
 * to the lower setpoint, and Press opens only M1DesorbIn until pressure rises to the upper
 * setpoint. Finish counts a completed cycle and returns to Evac. The timer stops when pulse evac
 * is disabled in the method or once the cycle count reaches the total, and Finish closes the three
 * valves.
 */
using Belrador.Common.Core;
using Belrador.IMS.Enums;
using Belrador.SL2.Models.Base;
using BelraRa.Infrastructure.Enums;
using BelraRa.Infrastructure.Process;
using BelraRa.Models.Core.Base;
using BelraRa.Modules.Cts.Process.Parameters;

namespace BelraRa.Modules.Cts.Process.Steps
{
    internal sealed class S12AA_AirWaterEvac : CtsStepBase
    {
        #region Enums

        /// <summary>
        /// Phases of one cycle; Tick walks them in declaration order, making one transition per
        /// tick.
        /// </summary>
        private enum CurrentOperation { Evac, Press, Finish }

        #endregion

        #region Fields

        private S12AA_AirWaterEvac.CurrentOperation _CurrentOperation;
        /// <summary>
        /// Number of cycles to run; Start sets it to 1, so Tick stops after a single pass through
        /// Evac, Press and Finish.
        /// </summary>
        private byte _TotalCycles;
        /// <summary>
        /// Counts completed cycles; it rises only in the Finish case and is appended to the status
        /// text.
        /// </summary>
        private byte _Cycle;

        /// <summary>
        /// Pressure targets in psia, set in Start: evacuation runs while pressure is above 7, and
        /// pressurizing runs while it is below 15.
        /// </summary>
        private double _LowerSystemPressureSetpoint;
        private double _UpperSystemPressureSetpoint;

        #endregion

        #region Constructor

        public S12AA_AirWaterEvac(CoreBase core, CtsParameters parameters)
            : base(core, parameters, TestStepIds.TS12AA)
        {
            GroupId = "12A";
        }

        #endregion

        #region Infrustrcture/IProcessStep

        protected override bool Finish()
        {
            RecordEndOfStepData();

            // Closes the three valves the cycle opens, so none is left open when the base class
            // completes the step.
            Valves.HEPulseEvac = false;
            Valves.CtsPumpIsoValve = false;
            Valves.M1DesorbIn = false;

            return base.Finish();
        }

        protected override bool Start()
        {
            _LowerSystemPressureSetpoint = 7;
            _UpperSystemPressureSetpoint = 15;
            _TotalCycles = 1;
            _CurrentOperation = S12AA_AirWaterEvac.CurrentOperation.Evac;

            return base.Start();
        }

        protected override void Tick()
        {
            // When pulse evac is disabled, the first tick falls straight through to StopTimer and
            // nothing else happens.
            if (Method.IsSystemPulseEvacEnabled)
            {
                // Until the rotary valves report the requested positions, the tick returns early
                // and no pressure control takes place.
                if (!SetValvesAndGetSuccess(EightPortValvePositions.Front, TrapValvePositions.M2M3, LoopValvePositions.Inline))
                    return;

                ControlHeater1(Method.Trap1TrappingTemperature, 25);
                ControlHeater2(Method.Trap2TrappingTemperature, 25);

                // Every case returns, so StopTimer below is reached only after the last cycle or
                // when pulse evac is off.
                if (_Cycle < _TotalCycles)
                {
                    switch (_CurrentOperation)
                    {
                        case CurrentOperation.Evac:
                            {
                                if (IsEvacuatingSystem())
                                    return;

                                _CurrentOperation = CurrentOperation.Press;
                                return;
                            }
                        case CurrentOperation.Press:
                            {
                                if (IsPressurizingSystem())
                                    return;

                                _CurrentOperation = CurrentOperation.Finish;
                                return;
                            }
                        // Finish takes a tick of its own: it resets to Evac and counts the cycle.
                        // With _TotalCycles at 1, the next tick sees _Cycle at 1 and stops.
                        case CurrentOperation.Finish:
                            {
                                _CurrentOperation = CurrentOperation.Evac;
                                _Cycle++;
                                return;
                            }
                    }
                }
            }
            StopTimer();
        }

        #endregion

        #region Private Methods

        private bool IsEvacuatingSystem()
        {
            // Returns true while pressure is above the lower setpoint, keeping the evac path open.
            // For example, at 9.3 psia against 7 the valves stay open; at 6.9 they close and false
            // is returned, so Tick moves on to Press.
            if (PressureSensors.System.Value > _LowerSystemPressureSetpoint)
            {
                Valves.M1DesorbIn = true;
                Valves.CtsPumpIsoValve = true;
                Valves.HEPulseEvac = true;

                SetStatus($"Evacuating system to {PressureSensors.System.Value.ToString("N2")}({_LowerSystemPressureSetpoint.ToString("N2")}) psia. {_Cycle}");
                return true;
            }
            else
            {
                Valves.M1DesorbIn = false;
                Valves.CtsPumpIsoValve = false;
                Valves.HEPulseEvac = false;

                return false;
            }

        }

        private bool IsPressurizingSystem()
        {
            // Only M1DesorbIn is open here, with the pump isolation and pulse evac valves shut.
            // Once pressure reaches 15 psia, all three close and false is returned.
            if (PressureSensors.System.Value < _UpperSystemPressureSetpoint)
            {
                Valves.M1DesorbIn = true;
                Valves.CtsPumpIsoValve = false;
                Valves.HEPulseEvac = false;

                SetStatus($"Pressurizing system to {PressureSensors.System.Value.ToString("N2")}({_UpperSystemPressureSetpoint.ToString("N2")}) psia {_Cycle}");
                return true;
            }
            else
            {
                Valves.M1DesorbIn = false;
                Valves.CtsPumpIsoValve = false;
                Valves.HEPulseEvac = false;

                return false;
            }
        }

        #endregion

    }
}
