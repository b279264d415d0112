/*
 * Runs a flow step at a fixed proportional-valve DAC taken from Parameters.FlowRateDAC rather than
 * a target flow rate, stopping once the controller's volume reaches 250. Tick chooses the
 * eight-port position by Configuration.E7200Value, then steps through evacuation, a six-second
 * settle, flow start, flowing and shutdown, one state per call. When E7200Value is Is7200Cts, the
 * M1DesorbIn valve is opened with the flow and closed at FlowEnding.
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
using Telerik.Windows.Data;
using Belrador.Common;

namespace BelraRa.Modules.FlowRate.Process.Steps
{
    internal sealed class S01FlowRateByDAC : FlowRateStepBase
    {
        readonly byte _DAC;

        CurrentOperation _CurrentOperation;
        DateTime _DT;

        internal S01FlowRateByDAC(CoreBase core, ProcessParameters parameters) : base(core, parameters, "FlowRateByDAC")
        {
            TimeOutMinutes = 60;
            // The DAC is read once at construction and later handed to StartFlowingStaticDAC.
            _DAC = Parameters.FlowRateDAC;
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

        /// <summary>
        /// Stops the controller, closes both isolation valves with the same effect as StopFlow, and
        /// zeroes the DAC before stopping the timer.
        /// </summary>
        protected override bool Finish()
        {
            FlowController.StopFlowing();
            Valves.CtsResIsoValve = false;
            Valves.CtsPumpIsoValve = false;
            Valves.ProportionalValveDAC = 0;

            StopTimer();
            return base.Finish();
        }

        protected override void Tick()
        {
            // With Is7200Cts the eight-port valve goes to Position10, otherwise Position2. Trap
            // and loop positions are the same in both, and a failed set ends the tick before
            // sampling.
            if(Configuration.E7200Value == E7200Types.Is7200Cts)
            {
                if (!SetValvesAndGetSuccess(EightPortValvePositions.Position10, TrapValvePositions.M1M2, LoopValvePositions.Inline)) return;
            }
            else
            {
                if (!SetValvesAndGetSuccess(EightPortValvePositions.Position2, TrapValvePositions.M1M2, LoopValvePositions.Inline)) return;
            }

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
                    if (Configuration.E7200Value == E7200Types.Is7200Cts) Valves.M1DesorbIn = true;
                    SetStatus("Flow starting");
                    // Only the DAC and the current reservoir pressure are passed. Unlike
                    // StartFlowing there is no target rate or volume, so the 250 limit below is
                    // what ends flow.
                    FlowController.StartFlowingStaticDAC(_DAC, PressureSensors.Reservoir.Value);
                    _CurrentOperation = CurrentOperation.Flowing;
                    break;

                case CurrentOperation.Flowing:
                    // The 250 limit is fixed in code. Until FlowController.Volume reaches it, the
                    // controller's DAC is written to the valve each tick.
                    if (FlowController.Volume < 250)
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
                    SetStatus("Finished Flowing");
                    FlowController.StopFlowing();
                    // M1DesorbIn is closed whether or not the Is7200Cts branch opened it.
                    Valves.M1DesorbIn = false;
                    StopFlow();
                    _CurrentOperation = CurrentOperation.Finishing;
                    break;

                case CurrentOperation.Finishing:
                    StopTimer();
                    break;
            }
        }
    }
}
