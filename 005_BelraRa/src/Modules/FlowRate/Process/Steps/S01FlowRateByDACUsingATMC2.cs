/*
 * Runs the same fixed-DAC flow sequence as S01FlowRateByDAC, with the DAC from
 * Parameters.FlowRateDAC and flow ending at controller volume 250. Here the eight-port valve is
 * always at Position7 and the traps at M2M3. Each Tick first sets those positions and samples
 * reservoir pressure, then advances one state: evacuation, a six-second settle, flow start,
 * flowing and shutdown. M1DesorbIn is not opened here but is set false at FlowEnding.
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
    internal sealed class S01FlowRateByDACUsingATMC2 : FlowRateStepBase
    {
        readonly byte _DAC;

        CurrentOperation _CurrentOperation;
        DateTime _DT;

        /// <summary>
        /// Reads the fixed DAC once. The event string passed to the base is the class name itself.
        /// </summary>
        internal S01FlowRateByDACUsingATMC2(CoreBase core, ProcessParameters parameters) : base(core, parameters, "S01FlowRateByDACUsingATMC2")
        {
            TimeOutMinutes = 60;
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
            // Valve positions do not depend on Configuration.E7200Value here. Until they report
            // success, the tick ends without sampling pressure or advancing state.
            if (!SetValvesAndGetSuccess(EightPortValvePositions.Position7, TrapValvePositions.M2M3, LoopValvePositions.Inline)) return;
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
                    // Waits six seconds from the time stamped in Nothing, and the move to
                    // FlowStarting is acted on next tick.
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
                    // Static-DAC start with only the DAC and reservoir pressure. No target volume
                    // is given, so the 250 check in Flowing ends the flow.
                    FlowController.StartFlowingStaticDAC(_DAC, PressureSensors.Reservoir.Value);
                    _CurrentOperation = CurrentOperation.Flowing;
                    break;

                case CurrentOperation.Flowing:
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
                    // Status, controller stop and closed isolation valves happen once here. The
                    // proportional DAC stays as last set until Finish zeroes it.
                    SetStatus("Finished Flowing");
                    FlowController.StopFlowing();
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
