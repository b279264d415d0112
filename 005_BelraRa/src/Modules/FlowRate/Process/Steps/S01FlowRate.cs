/*
 * Runs a flow-rate step as a state machine driven by Tick. Once the valve positions are set, it
 * waits for the reservoir to evacuate and lets pressure settle for six seconds. It then starts the
 * FlowController at Parameters.FlowRate toward a fixed volume of 1000 and feeds the controller's
 * DAC to the proportional valve until that volume is reached. Finally it closes the valves and
 * stops the timer. Each Tick handles at most one state, so every transition takes effect on the
 * next call, and Finish repeats the shutdown.
 */
using Belrador.Common.Extensions;
using Belrador.Common.Modules.FlowControl;
using Belrador.IMS.Enums;
using Belrador.SL2.Enums;
using BelraRa.Infrastructure.Enums;
using BelraRa.Infrastructure.Events;
using BelraRa.Infrastructure.Models.Steps.Base;
using BelraRa.Models.Core.Base;
using BelraRa.Modules.FlowRate.Process.Parameters;
using Prism.Events;
using System;
using System.Linq;
using Telerik.Windows.Data;

namespace BelraRa.Modules.FlowRate.Process.Steps
{
    internal sealed class S01FlowRate : FlowRateStepBase
    {
        CurrentOperation _CurrentOperation;

        readonly double _TargetFlowRate;
        double _TargetVolume;
        readonly double _TotalVolumeOffset;
        readonly byte _StartingPVDac;

        DateTime _DT;

        /// <summary>
        /// Starting DAC and volume offset stay 0 and are passed unchanged to StartFlowing. The
        /// target rate is read once here, so later changes to Parameters.FlowRate do not reach this
        /// step.
        /// </summary>
        internal S01FlowRate(CoreBase core, ProcessParameters parameters) : base(core, parameters, "FlowRate")
        {
            _StartingPVDac = 0;
            _TotalVolumeOffset = 0;
            TimeOutMinutes = 60;
            _TargetFlowRate = Parameters.FlowRate;
        }

        /// <summary>
        /// States run in the order Nothing, Stablizing, FlowStarting, Flowing, FlowEnding,
        /// Finishing, and the field starts at Nothing, its default.
        /// </summary>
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

        protected override bool Finish()
        {
            FlowController.StopFlowing();
            Valves.ProportionalValveDAC = 0;
            StopFlow();

            StopTimer();
            return base.Finish();
        }

        protected override bool Skip()
        {
            SetStatus("Skipping");
            return base.Skip();
        }

        protected override void Tick()
        {
            // Until the valve positions report success nothing else runs, so no pressure sample is
            // taken and the state does not advance on that tick.
            if (!SetValvesAndGetSuccess(EightPortValvePositions.Position2, TrapValvePositions.M1M2, LoopValvePositions.Inline)) return;
            FlowController.TakeReservoirPressureSamples(PressureSensors.Reservoir.Value);

            switch (_CurrentOperation)
            {
                case CurrentOperation.Nothing:
                    if (IsEvacuatingReservoir()) return;
                    // Set up the reservoir and pressure gauge for flow.
                    SetEvacReservoir(false);
                    _DT = DateTime.Now;
                    _CurrentOperation = CurrentOperation.Stablizing;
                    break;

                case CurrentOperation.Stablizing:
                    // Six seconds are measured from _DT, which the Nothing state stamps. The
                    // switch to FlowStarting only takes effect on the next tick.
                    if (DateTime.Now.Subtract(_DT).TotalSeconds < 6)
                    {
                        SetStatus("Stabilizing");
                        return;
                    }
                    else
                    {
                        _CurrentOperation = CurrentOperation.FlowStarting;
                        break;
                    }

                case CurrentOperation.FlowStarting:
                    StartFlow();
                    SetStatus("Flow starting");
                    FlowController.StartFlowing(_TargetFlowRate, _TargetVolume, _StartingPVDac, _TotalVolumeOffset, PressureSensors.Reservoir.Value, PressureSensors.System.Value, 10);
                    _CurrentOperation = CurrentOperation.Flowing;
                    break;

                case CurrentOperation.Flowing:
                    // While below target, the controller's DAC is written to the proportional
                    // valve each tick. Once Volume reaches 1000, the next tick handles FlowEnding.
                    if (FlowController.Volume < _TargetVolume)
                    {
                        Valves.ProportionalValveDAC = FlowController.GetProportionalValveDAC();
                        {
                            SetStatus($"Flowing {FlowController.VolumeStatus}");
                            return;
                        }
                    }
                    else
                    {
                        _CurrentOperation = CurrentOperation.FlowEnding;
                        break;
                    }

                case CurrentOperation.FlowEnding:
                    // The controller is stopped here only when volume has passed the target. The
                    // DAC and valves are closed in either case, and Finish also stops the
                    // controller.
                    if (FlowController.Volume > _TargetVolume)
                    {
                        SetStatus("Finished Flowing");
                        FlowController.StopFlowing();
                    }

                    Valves.ProportionalValveDAC = 0;
                    StopFlow();
                    _CurrentOperation = CurrentOperation.Finishing;
                    break;

                case CurrentOperation.Finishing:
                    StopTimer();
                    break;
            }
        }

        protected override bool Start()
        {
            // The target volume is fixed at 1000 here rather than taken from Parameters. It is the
            // value compared against FlowController.Volume in Flowing and FlowEnding.
            _TargetVolume = 1000;
            return base.Start();
        }
    }
}
