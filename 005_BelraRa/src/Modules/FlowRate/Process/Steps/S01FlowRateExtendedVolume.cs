/*
 * Runs a flow step toward Parameters.Volume, picking a low or high flow rate and starting DAC from
 * that volume. When a pulse-evac mode is enabled, flow stops on a pressure or volume condition,
 * the reservoir is re-evacuated and flow restarts from the six-second settle. Tick sets valves by
 * Configuration.E7200Value, samples reservoir pressure and advances one state per call. The
 * FlowController is kept across pulses, so its FinalDAC and ExtendedVolume can raise the next
 * starting DAC, and _EvacCount limits how many pulses occur.
 */
using Belrador.Common.Extensions;
using Belrador.Common.Functions.Formats.Numerics;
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
using Belrador.Common;

namespace BelraRa.Modules.FlowRate.Process.Steps
{
    internal sealed class S01FlowRateExtendedVolume : FlowRateStepBase
    {
        CurrentOperation _CurrentOperation;
        double _FlowRateSetpoint;
        double _VolumeSetpoint;
        byte _StartingPVDac;
        DateTime _DT;
        /// <summary>
        /// Counts ReEvac passes. It is compared against Parameters.PulseEvacAttempts both to stop
        /// triggering pulses and to end the step.
        /// </summary>
        private int _EvacCount;

        public S01FlowRateExtendedVolume(CoreBase core, ProcessParameters parameters) : base(core, parameters, "ExtendedFlowRate")
        {
            TimeOutMinutes = 60;
        }
        /// <summary>
        /// ReEvac loops back to Stablizing, so in pulse mode states repeat, while Nothing runs only
        /// once.
        /// </summary>
        enum CurrentOperation
        {
            Nothing,
            Preflush,
            Stablizing,
            FlowStarting,
            Flowing,
            FlowEnding,
            Finishing,
            ReEvac
        }

        protected override bool Finish()
        {
            StopFlow();
            Valves.ProportionalValveDAC = 0;

            StopTimer();
            return base.Finish();
        }

        protected override bool Skip()
        {
            SetStatus("Skipping");
            return base.Skip();
        }

        /// <summary>
        /// The volume setpoint is fixed here from Parameters.Volume. The rate of 100 is replaced in
        /// FlowStarting on every start.
        /// </summary>
        protected override bool Start()
        {
            _FlowRateSetpoint = 100;
            _VolumeSetpoint = Parameters.Volume;
            return base.Start();
        }

        protected override void Tick()
        {
            if (Configuration.E7200Value == E7200Types.Is7200Cts)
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

                    // Setpoints below 40 use rate 20 and the low-flow starting DAC; others use
                    // rate 100 and the high-flow one. For example, a volume of 30 gives rate 20
                    // and a volume of 40 gives rate 100.
                    if (_VolumeSetpoint < 40)
                    {
                        _FlowRateSetpoint = 20;
                        _StartingPVDac = Parameters.Configuration.LowFlowPVStartingDAC;
                    }
                    else
                    {
                        _FlowRateSetpoint = 100;
                        _StartingPVDac = Parameters.Configuration.HighFlowPVStartingDAC;
                    }

                    // On a restart, the starting DAC begins 20 below the controller's FinalDAC
                    // when that is higher. For example, FinalDAC 150 with a starting DAC of 100
                    // gives 130, clamped to a byte by LimitToByte.
                    if (IsPulseVac() && FlowController.ExtendedVolume > 0 && FlowController.FinalDAC - 20 > _StartingPVDac)
                    {
                        _StartingPVDac = Bytes.LimitToByte(FlowController.FinalDAC - 20);
                    }

                    Valves.M1DesorbIn = true;
                    StartFlow();
                    SetStatus("Flow starting");
                    FlowController.StartFlowing(_FlowRateSetpoint, _VolumeSetpoint, _StartingPVDac, 0, PressureSensors.Reservoir.Value, PressureSensors.System.Value, 10);
                    _CurrentOperation = CurrentOperation.Flowing;
                    break;

                case CurrentOperation.Flowing:
                    // In pulse mode the check uses TotalVolume; without pulses it uses Volume. A
                    // pulse triggers when criteria 1 or 2 holds, with mode 1 taking precedence
                    // when both are enabled. Otherwise the controller's DAC is written to the
                    // valve.
                    if (IsPulseVac() & FlowController.TotalVolume < _VolumeSetpoint)
                    {
                        if (Parameters.IsPulseEvacEnabled_1)
                        {
                            if (IsPulseEvac1Criteria())
                            {
                                FlowController.StopFlowing();
                                if (Configuration.E7200Value == E7200Types.Is7200Cts) Valves.M1DesorbIn = false;
                                _CurrentOperation = CurrentOperation.ReEvac;
                                // The break leaves the switch with the isolation valves still
                                // open. ReEvac closes them on the next tick.
                                break;
                            }
                        }
                        else if (Parameters.IsPulseEvacEnabled_2)
                        {
                            if (IsPulseEvac2Criteria())
                            {
                                FlowController.StopFlowing();
                                if (Configuration.E7200Value == E7200Types.Is7200Cts) Valves.M1DesorbIn = false;
                                _CurrentOperation = CurrentOperation.ReEvac;
                                break;
                            }
                        }

                        Valves.ProportionalValveDAC = FlowController.GetProportionalValveDAC();
                        {
                            SetStatus($"Flowing {FlowController.VolumeStatus}");
                            return;
                        }
                    }
                    else if (!IsPulseVac() && FlowController.Volume < _VolumeSetpoint)
                    {
                        Valves.ProportionalValveDAC = FlowController.GetProportionalValveDAC();
                        {
                            SetStatus($"Flowing {FlowController.VolumeStatus}");
                            return;
                        }
                    }
                    else
                    {
                        // Reached once the relevant volume meets the setpoint, and FlowEnding
                        // follows on the next tick.
                        _CurrentOperation = CurrentOperation.FlowEnding;
                        break;
                    }
                case CurrentOperation.FlowEnding:
                    SetStatus("Finished Flowing");
                    FlowController.StopFlowing();
                    StopFlow();
                    if (Configuration.E7200Value == E7200Types.Is7200Cts) Valves.M1DesorbIn = false;
                    _CurrentOperation = CurrentOperation.Finishing;
                    break;

                // Waits with flow stopped until reservoir pressure falls to the cutoff, then turns
                // the water trap fan off and counts the pass. For example, with PulseEvacAttempts
                // 2, passes 1 and 2 return to Stablizing and pass 3 finishes.
                case CurrentOperation.ReEvac:
                    StopFlow();
                    if (IsEvacuatingReservoir()) return;
                    Fans.WaterTrapFan = false;
                    // Restamps the settle start because Stablizing is entered directly, skipping
                    // Nothing.
                    _DT = DateTime.Now;
                    _EvacCount++;
                    if (_EvacCount > Parameters.PulseEvacAttempts)
                    {
                        _CurrentOperation = CurrentOperation.Finishing;
                        break;
                    }

                    _CurrentOperation = CurrentOperation.Stablizing;
                    break;

                case CurrentOperation.Finishing:
                    // Zeroes the DAC and stops the timer on every tick spent in this state.
                    Valves.ProportionalValveDAC = 0;
                    StopTimer();
                    break;
            }
        }

        /// <summary>
        /// True when reservoir pressure is at or above PulseEvacReservoirCutOff, or when system and
        /// reservoir pressures are within PulseEvacReservoirDiff. For example, system 50, reservoir
        /// 47 and diff 5 gives 3 ≤ 5, which is true.
        /// </summary>
        private bool IsPulseEvac1Criteria()
        {
            if (PressureSensors.Reservoir.Value >= Parameters.PulseEvacReservoirCutOff || Math.Abs(PressureSensors.System.Value - PressureSensors.Reservoir.Value) <= Parameters.PulseEvacReservoirDiff)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// True when the controller's Volume exceeds PulseEvacVolumeCutOff and fewer than
        /// PulseEvacAttempts passes have been counted.
        /// </summary>
        private bool IsPulseEvac2Criteria()
        {
            if (FlowController.Volume > Parameters.PulseEvacVolumeCutOff && _EvacCount < Parameters.PulseEvacAttempts)
            {
                return true;
            }

            return false;
        }

        private bool IsPulseVac()
        {
            if (Parameters.IsPulseEvacEnabled_1) return true;
            else if (Parameters.IsPulseEvacEnabled_2) return true;
            else return false;
        }
    }
}
