/*
 * Moves the trap and loop valves to the positions given at construction, leaves the rotary valve
 * Unknown, and stops the timer once the valves report success.
 */
using Belrador.IMS.Enums;
using BelraRa.Modules.ValveCalibration.Process.Parameters;
using BelraRa.Infrastructure.Enums;
using BelraRa.Infrastructure.Models.Steps.Base;
using BelraRa.Modules.Configuration.Models;
using BelraRa.Models.Core.Base;

namespace BelraRa.Modules.ValveCalibration.Process.Steps.MoveValve
{
    internal sealed class S00MoveValve : StepBase<ProcessParameters>
    {
        private readonly TrapValvePositions _TrapValve;
        private readonly LoopValvePositions _LoopValve;

        internal S00MoveValve(CoreBase core, ProcessParameters parameters, TrapValvePositions trap, LoopValvePositions loop)
            : base(core, parameters, ModuleNames.MoveValve)
        {
            _TrapValve = trap;
            _LoopValve = loop;

            TimeOutMinutes = 60; // timeout step
        }

        /// <summary>
        /// Each call returns early until SetValvesAndGetSuccess reports the requested positions,
        /// then stops the timer; the step keeps no stage state.
        /// </summary>
        protected override void Tick()
        {
            // set valves
            if (!SetValvesAndGetSuccess(EightPortValvePositions.Unknown, _TrapValve, _LoopValve))
                return;
                                                 
            StopTimer();
        } // Tick
    } // class S00
} // namespace
