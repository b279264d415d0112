/*
 * Runs a tick-driven flow at a fixed DAC through a state machine. On each tick it first requires
 * the valve positions and samples reservoir pressure. It then waits for reservoir evacuation,
 * stabilizes for 6 seconds, starts flow at the stored DAC, and adjusts the proportional valve
 * until the flow controller's volume reaches 250. Finally it stops the flow and the timer. Finish
 * stops flowing, closes the isolation valves and zeroes the proportional valve.
 */
using System;
using System.Runtime.CompilerServices;
using BelraRa.Infrastructure.Enums;
using BelraRa.Infrastructure.Models;
using BelraRa.Modules.FlowRate.Process.Parameters;
using BelraRa.Models.Core.Base;
using Belrador.IMS.Enums;

namespace BelraRa.Modules.FlowRate.Process.Steps
{
    internal sealed class S01FlowRateByDACUsingATM : FlowRateStepBase
    {
        readonly byte _DAC;

        /// <summary>
        /// Starts at Nothing, the enum's default value, so the first ticks wait on reservoir
        /// evacuation.
        /// </summary>
        CurrentOperation _CurrentOperation;
        /// <summary>
        /// Time stabilization began; it is set only on leaving Nothing.
        /// </summary>
        DateTime _DT;

        internal S01FlowRateByDACUsingATM(CoreBase core, ProcessParameters parameters)
            : base(core, parameters, "S01FlowRateByDACUsingATM")
        {
            // The step is allowed up to 60 minutes before the base step's timeout applies.
            base.TimeOutMinutes = 60D;
            // The DAC is read once here, so later changes to Parameters.FlowRateDAC do not affect
            // a running step.
            this._DAC = this.Parameters.FlowRateDAC;
        }

        protected override bool Finish()
        {
            // Finish closes the valves and zeroes the DAC even when the step ends early, so the
            // hardware is never left flowing.
            FlowController.StopFlowing();

            Valves.CtsResIsoValve = false;
            Valves.CtsPumpIsoValve = false;
            Valves.ProportionalValveDAC = 0;

            base.StopTimer();
            return base.Finish();
        }

        protected override void Tick()
        {
            // If the valves are not yet in position, the tick ends before sampling, and the state
            // does not advance until a later tick succeeds.
            if (!SetValvesAndGetSuccess(EightPortValvePositions.Position7, TrapValvePositions.M2M3, LoopValvePositions.Flush))
                return;


            FlowController.TakeReservoirPressureSamples(PressureSensors.Reservoir.Value);

            switch (_CurrentOperation)
            {
                case CurrentOperation.Nothing:
                    {
                        // Each tick returns here while evacuation is still in progress.
                        if (IsEvacuatingReservoir())
                            return;

                        SetEvacReservoir(false);
                        _DT = DateTime.Now;
                        _CurrentOperation = CurrentOperation.Stablizing;
                        return;
                    }
                case CurrentOperation.Stablizing:
                    {
                        // For example, if stabilization began at t=0, ticks at 2 s and 5 s only
                        // report status, and the first tick at or after 6 s moves to FlowStarting.
                        if ((DateTime.Now.Subtract(_DT)).TotalSeconds < 6)
                        {
                            SetStatus("Stabilizing");
                            return;
                        }

                        _CurrentOperation = CurrentOperation.FlowStarting;
                        return;
                    }
                case CurrentOperation.FlowStarting:
                    {
                        StartFlow();

                        SetStatus("Flow starting");

                        // The current reservoir pressure is passed in with the fixed DAC when flow
                        // starts.
                        FlowController.StartFlowingStaticDAC(_DAC, PressureSensors.Reservoir.Value);
                        _CurrentOperation = CurrentOperation.Flowing;
                        return;
                    }

                case CurrentOperation.Flowing:
                    {
                          // Every tick below a volume of 250 recomputes the proportional valve DAC
                          // from the controller. At 250 or more the state moves to FlowEnding.
                          if (FlowController.Volume < 250)
                        {
                            Valves.ProportionalValveDAC = FlowController.GetProportionalValveDAC();

                            SetStatus(String.Format("Flowing {0}", FlowController.VolumeStatus));
                            return;
                        }

                        _CurrentOperation = CurrentOperation.FlowEnding;
                        return;
                    }
                case CurrentOperation.FlowEnding:
                    {
                        SetStatus("Finished Flowing");

                        // Flow is stopped and M1DesorbIn is closed before StopFlow, and Finishing
                        // is then entered on the next tick.
                        FlowController.StopFlowing();
                        Valves.M1DesorbIn = false;
                        StopFlow();
                        _CurrentOperation = CurrentOperation.Finishing;
                        return;
                    }

                case CurrentOperation.Finishing:
                    {
                        // Only Finishing leaves the switch without returning, so the timer is
                        // stopped only after flow has ended.
                        break;
                    }
            }

            base.StopTimer();
        }

        enum CurrentOperation
        {
            Nothing,
            Preflush,
            Stablizing,
            FlowStarting,
            Flowing,
            FlowEnding,
            Finishing
        }
    }
}
