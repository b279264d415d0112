/*
 * Runs the sample-trapping step of a CTS run, choosing one of two paths from the sequence item's
 * sample volume. Volumes of 5 or more go through a tick-driven state machine: evacuate the
 * reservoir, stabilize, start a flow-controller run, flow to the target volume, and end the flow,
 * with optional pulse re-evacuation loops. Volumes from 1 up to 5 instead flush the sample loop,
 * equilibrate, optionally raise the 7650 gripper, switch the loop valve off and record nominal
 * flow data. The step's own 60-minute check replaces the base timeout, and Finish takes a heated
 * 7650 sample out of the oven.
 */
using System;
using System.Diagnostics;
using System.Threading;
using Belrador.Common.Functions.Formats.Numerics;
using BelraRa.Data.Enums;
using BelraRa.Infrastructure.Enums;
using BelraRa.Infrastructure.Extensions;
using BelraRa.Infrastructure.Utils;
using BelraRa.Models.Core.Base;
using BelraRa.Modules.Cts.Process.Parameters;

namespace BelraRa.Modules.Cts.Process.Steps
{
    internal sealed class S09_SampleTrap : CtsStepBase
    {
        /// <summary>
        /// Each of these three stopwatches times one stage of the loop-flush path. None is ever
        /// reset, so a stage runs at most once per instance.
        /// </summary>
        private readonly Stopwatch _LoopFlushStopwatch = new Stopwatch();
        private readonly Stopwatch _EquilibrateStopwatch = new Stopwatch();
        private readonly Stopwatch _RaiseGripperStopwatch = new Stopwatch();

        /// <summary>
        /// Holds the current state of the flow state machine across ticks. It starts at Nothing,
        /// the enum default.
        /// </summary>
        private CurrentOperation _CurrentOperation;
        /// <summary>
        /// Cleared once a timeout has been handled with a non-fatal outcome, so the 60-minute
        /// branch fires only once.
        /// </summary>
        private bool _CheckForTimeOut = true;
        private DateTime _DT;
        /// <summary>
        /// Counts finished re-evacuations. Pressure compensation runs only while this is 0, and the
        /// pulse limits are checked against it.
        /// </summary>
        private int _EvacCount;
        /// <summary>
        /// Measured in minutes, because Tick compares it with Elapsed.TotalMinutes.
        /// </summary>
        private int _SampleTimeOut;
        private byte _StartingPVDac;
        private double _TargetFlowRate;
        private double _TargetVolume;
        private bool _IsPositionChecked;

        public S09_SampleTrap(CoreBase core, CtsParameters parameters) : base(core, parameters, "9")
        {
            UniqueId = "9";
            GroupId = "9";
            // The base timeout is turned off, so Tick applies its own limit through _SampleTimeOut
            // instead.
            IsTimeOutEnabled = false;
            _SampleTimeOut = 60;
        }

        protected override bool Finish()
        {
            // The base result is kept and returned, unless the oven removal below throws.
            var success = base.Finish();
            RecordEndOfStepData();
            Valves.TurnOffAllValves();
            if (GetIs7650Sample())
            {
                if (Method.IsSampleHeated)
                {
                    SetStatus("Removing Sample from Oven");
                    try
                    {
                        // The flag is cleared only when the robot reports success. A false return
                        // leaves IsSampleInOven true and still returns the base result.
                        if (Instrument.Instrument7650.RobotCommands.RemoveFromOven(SequenceItem.PositionName))
                            Parameters.IsSampleInOven = false;
                    }
                    catch (Exception ex)
                    {
                        SetError(ex.Message, true);
                        return false;
                    }
                }
            }

            return success;
        }

        protected override void OnTimeOut()
        {
            base.OnTimeOut();
            // Stops the flow and records its data before Finish turns off the valves. The error
            // message then reports the end pressures and the stream, trap and loop voltages.
            FlowEnding();
            Finish();
            var str = $"SSV: {VoltageSensors.Stream.Value} TV: {VoltageSensors.Trap.Value} LV: {VoltageSensors.Loop.Value}";
            SetError($"Sample Timed Out. End Sys: {PressureSensors.System.Value.ToString("N2")}. End Res:{PressureSensors.Reservoir.Value.ToString("N2")}. {str}", true);
        }

        protected override bool Start()
        {
            var success = base.Start();
            // A zero volume skips positioning. Tick then matches neither volume branch and goes
            // straight to zeroing the DAC and stopping the timer.
            if (SequenceItem.SampleVolume == 0)
                return success;
            _TargetVolume = SequenceItem.SampleVolume;
            var isPositioned = GotoSamplePosition(Method.IsSampleHeated);
            if (!isPositioned) return isPositioned;
            return success;
        }

        protected override void Tick()
        {
            if (SequenceItem.SampleVolume >= 5)
            {
                if (!SetValvesAndGetSuccess(GetStreamSelectPosition(), TrapValvePositions.M2M3,
                    LoopValvePositions.Inline))
                    return;
            }
            else if (SequenceItem.SampleVolume >= 1)
            {
                if (!SetValvesAndGetSuccess(GetStreamSelectPosition(), TrapValvePositions.Off, LoopValvePositions.Off))
                    return;
            }

            // The position is validated only on the first tick that gets past the valve check. A
            // failure returns from this tick, but later ticks no longer check it.
            if (_IsPositionChecked == false)
            {
                _IsPositionChecked = true;
                if (!IsPositionValid(Method.IsSampleHeated))
                    return;
            }

            ControlHeater1(Method.Trap1TrappingTemperature, 25, 3);
            ControlHeater2(Method.Trap2TrappingTemperature, 25, 3);

            if (SequenceItem.SampleVolume >= 5)
            {
                // Example: if 120 of a 200 setpoint has been delivered after 60 minutes, the ratio
                // is 0.6 ≥ 0.5, so the error is non-fatal and flow is forced to end.
                if (_CheckForTimeOut && Elapsed.TotalMinutes > _SampleTimeOut)
                {
                    if (FlowController.TotalVolume/FlowController.VolumeSetpoint >= .5)
                    {
                        SetError("Sample Volume Timed Out. Continuing on");
                        if (_CurrentOperation == CurrentOperation.Flowing)
                            _CurrentOperation = CurrentOperation.FlowEnding;
                        _CheckForTimeOut = false;
                    }
                    else if (Configuration.IsContinueOnErrorEnabled && GetIsSampleWithinRange())
                    {
                        var strAC =
                            $"SSV: {VoltageSensors.Stream.Value} TV: {VoltageSensors.Trap.Value} LV: {VoltageSensors.Loop.Value}";
                        SetError(
                            $"C.O.E. Sampling Timed Out. Continuing on. End Sys: {PressureSensors.System.Value.ToString("N2")}. End Res:{PressureSensors.Reservoir.Value.ToString("N2")}. {strAC}");
                        if (_CurrentOperation == CurrentOperation.Flowing)
                            _CurrentOperation = CurrentOperation.FlowEnding;
                        _CheckForTimeOut = false;
                    }
                    else
                    {
                       
                        // This branch is reached only when the sample is below the acceptable
                        // percentage. With continue-on-error enabled, the sample is marked errored
                        // and flow ends without the run failing. Otherwise the error is fatal and
                        // IsTimedOut is set.
                        if (Configuration.IsContinueOnErrorEnabled && !GetIsSampleWithinRange())
                        {
                            var strAB =
                            $"SSV: {VoltageSensors.Stream.Value} TV: {VoltageSensors.Trap.Value} LV: {VoltageSensors.Loop.Value}";
                            SetError(
                                $"C.O.E. Sampling Timed Out. Ending System Psia: {PressureSensors.System.Value.ToString("N2")}. Ending Reservoir Psia:{PressureSensors.Reservoir.Value.ToString("N2")}. {strAB}");
                            Parameters.IsSampleErrored = true;
                            if (_CurrentOperation == CurrentOperation.Flowing)
                                _CurrentOperation = CurrentOperation.FlowEnding;
                            _CheckForTimeOut = false;
                            return;
                        }
                        
                        var strAD =
                            $"SSV: {VoltageSensors.Stream.Value} TV: {VoltageSensors.Trap.Value} LV: {VoltageSensors.Loop.Value}";
                        SetError(
                            $"Sampling Time Out. Ending System Psia: {PressureSensors.System.Value.ToString("N2")}. Ending Reservoir Psia:{PressureSensors.Reservoir.Value.ToString("N2")}. {strAD}",true);
                        IsTimedOut = true;
                        return;
                    }
                }

                // The reservoir pressure is fed to the flow controller on every tick, whatever the
                // state.
                FlowController.TakeReservoirPressureSamples(PressureSensors.Reservoir.Value);
                switch (_CurrentOperation)
                {
                    case CurrentOperation.Nothing:
                        // The evacuation is skipped when the target is 250 or less and the
                        // reservoir is 3 or less. The evac valve is closed either way, and the
                        // stabilization clock starts.
                        if (IsEvacuatingReservoirNecessary())
                            if (IsEvacuatingReservoir())
                                return;
                        Valves.CtsEvacReservoir = false;
                        _DT = DateTime.Now;
                        _CurrentOperation = CurrentOperation.Stablizing;
                        return;
                    case CurrentOperation.Stablizing:
                        // Waits 6 seconds, measured from _DT, before flow starts. ReEvac also
                        // resets _DT, so every re-evacuation gets the same settle time.
                        if (DateTime.Now.Subtract(_DT).TotalSeconds < 6)
                        {
                            SetStatus("Stabilizing");
                            return;
                        }
                        _CurrentOperation = CurrentOperation.FlowStarting;
                        return;
                    case CurrentOperation.FlowStarting:
                        // The method rate is clamped to 10–30. For example, 45 becomes 30 and 5
                        // becomes 10.
                        _TargetFlowRate = Method.SampleTrappingFlowRate;
                        if (_TargetFlowRate > 30)
                            _TargetFlowRate = 30;
                        else if (_TargetFlowRate < 10)
                            _TargetFlowRate = 10;

                        if (_TargetFlowRate < 40)
                            _StartingPVDac = Parameters.Configuration.LowFlowPVStartingDAC;
                        else
                            _StartingPVDac = Parameters.Configuration.HighFlowPVStartingDAC;

                        double svc = 0;
                        // Pressure compensation runs only before the first re-evacuation. If the
                        // computed SVC already meets the target, the controller is loaded with
                        // SetData instead of flowing, and the state jumps to FlowEnding, so no gas
                        // is moved.
                        if (Method.IsPresCompCalcEnabled)
                            if (_EvacCount == 0)
                            {

                                svc = SVC.GetSVC(_TargetVolume, PressureSensors.System.Value,
                                    Parameters.SamplePreflushPressure, Method.InstrumentVolume);
                                if (svc >= _TargetVolume)
                                {
                                    FlowController.SetData(_TargetFlowRate, _TargetVolume, _StartingPVDac, svc,
                                        PressureSensors.Reservoir.Value, PressureSensors.System.Value);
                                    _CurrentOperation = CurrentOperation.FlowEnding;
                                    return;
                                }
                            }

                        // On pulse-vac runs with extended volume, flow restarts near the
                        // controller's last DAC. For example, FinalDAC 150 and a start of 100 give
                        // 130. LimitToByte keeps the result within a byte.
                        if (IsPulseVac() && FlowController.ExtendedVolume > 0)
                        {
                            if (FlowController.FinalDAC - 20 > _StartingPVDac)
                            {
                                _StartingPVDac = (FlowController.FinalDAC - 20).LimitToByte();
                            }
                        }

                        // svc stays 0 here unless compensation computed a value below the target.
                        // That value is then passed to StartFlowing along with the rate, volume
                        // and starting DAC.
                        StartFlow();

                        SetStatus("Flow starting");
                        FlowController.StartFlowing(_TargetFlowRate, _TargetVolume, _StartingPVDac, svc,
                            PressureSensors.Reservoir.Value, PressureSensors.System.Value);
                        _CurrentOperation = CurrentOperation.Flowing;
                        return;
                    case CurrentOperation.Flowing:
                        // Pulse-vac runs measure progress with TotalVolume, so volume from earlier
                        // pulses counts toward the target. Runs without pulse-vac use Volume
                        // instead.
                        if (IsPulseVac() & FlowController.TotalVolume < _TargetVolume)
                        {
                            // Mode 1 re-evacuates on reservoir pressure, and mode 2 on volume
                            // delivered in the current pulse. Either trigger stops flow and moves
                            // to ReEvac.
                            if (Method.PulseEvacType.IsMode1())
                            {
                                if (IsPulseEvac1Criteria())
                                {
                                    FlowController.StopFlowing();
                                    _CurrentOperation = CurrentOperation.ReEvac;
                                    return;
                                }
                            }
                            else if (Method.PulseEvacType.IsMode2())
                            {
                                if (IsPulseEvac2Criteria())
                                {
                                    FlowController.StopFlowing();
                                    _CurrentOperation = CurrentOperation.ReEvac;
                                    return;
                                }
                            }
                            // While flowing, the proportional valve is driven by the controller's
                            // DAC on every tick.
                            Valves.ProportionalValveDAC = FlowController.GetProportionalValveDAC();
                            SetStatus("Sample Flowing");
                            return;
                        }

                        if (!IsPulseVac() && FlowController.Volume < _TargetVolume)
                        {
                            Valves.ProportionalValveDAC = FlowController.GetProportionalValveDAC();
                            SetStatus("Sample Flowing");
                            return;
                        }
                        // Reached once the target volume is met. The next tick runs FlowEnding.
                        _CurrentOperation = CurrentOperation.FlowEnding;
                        return;
                    case CurrentOperation.FlowEnding:
                        SetStatus("Finished Flowing");
                        FlowEnding();
                        _CurrentOperation = CurrentOperation.Finishing;
                        return;
                    // Stops flow and evacuates the reservoir until IsEvacuatingReservoir reports
                    // it is done. The evac valve is then closed, the stabilization clock is reset
                    // and the attempt is counted.
                    case CurrentOperation.ReEvac:
                        StopFlow();
                        if (IsEvacuatingReservoir())
                            return;
                        Valves.CtsEvacReservoir = false;
                        _DT = DateTime.Now;
                        _EvacCount++;
                        // Once the attempts are exhausted, the step goes to FlowEnding, which
                        // records the flow data and clears the controller.
                        if (_EvacCount > Method.PulseEvacAttempts)
                        {
                            _CurrentOperation = CurrentOperation.FlowEnding;
                            return;
                        }
                        _CurrentOperation = CurrentOperation.Stablizing;
                        return;
                    case CurrentOperation.Finishing:
                        // Breaks out of the switch to the shared end of Tick, which zeroes the DAC
                        // and stops the timer.
                        break;
                }
            }
            else if (SequenceItem.SampleVolume >= 1)
            {
                // The loop valve must read Flush before timing starts. The 2-second sleep blocks
                // the tick, and returning lets the next tick re-read the position.
                if (!_LoopFlushStopwatch.IsRunning)
                {
                    if (Instrument.Instrument7200.RotaryValveController.LoopValvePosition == LoopValvePositions.Flush)
                    {
                        
                    }else
                    {
                        Instrument.Instrument7200.RotaryValveController.SetLoopValvePosition(LoopValvePositions.Flush);
                        Thread.Sleep(2000);
                        return;
                    }
                }

                if (!_LoopFlushStopwatch.IsRunning)
                    _LoopFlushStopwatch.Start();
                // Keeps the loop-flush valve on for SampleLoopFlushDuration seconds, then switches
                // it off and waits 6 seconds to equilibrate.
                if (_LoopFlushStopwatch.Elapsed.TotalSeconds < Method.SampleLoopFlushDuration)
                {
                    Valves.CtsLoopFlush = true;
                    SetStatusBySeconds("Flushing Loop", _LoopFlushStopwatch.Elapsed.TotalSeconds, Method.SampleLoopFlushDuration);
                    return;
                }

                Valves.CtsLoopFlush = false;
                if (!_EquilibrateStopwatch.IsRunning)
                    _EquilibrateStopwatch.Start();
                if (_EquilibrateStopwatch.Elapsed.TotalSeconds < 6)
                {
                    SetStatusBySeconds("Equilibrating", _EquilibrateStopwatch.Elapsed.TotalSeconds, 6);
                    return;
                }

                // Only a 7650 inlet in position One raises the gripper. RaiseGripper is called
                // again on every tick until a full second has passed.
                if (SequenceItem.Inlet == InletPositionTypes.One && SequenceItem.InletType == InletTypes.E7650)
                {
                    Instrument.Instrument7650.RobotCommands.RaiseGripper();
                    if (!_RaiseGripperStopwatch.IsRunning)
                        _RaiseGripperStopwatch.Start();
                    if (_RaiseGripperStopwatch.Elapsed.TotalSeconds < 1)
                    {
                        SetStatusBySeconds("Raising Gripper", _RaiseGripperStopwatch.Elapsed.TotalSeconds, 1);
                        return;
                    }
                }

                // The loop valve must read Off before data is recorded. As with Flush, the tick
                // sleeps 2 seconds and re-reads the position on the next tick.
                if (Instrument.Instrument7200.RotaryValveController.LoopValvePosition == LoopValvePositions.Off)
                {
                }else
                {
                    SetStatus("Setting Loop Valve to Off");
                    Instrument.Instrument7200.RotaryValveController.SetLoopValvePosition(LoopValvePositions.Off);
                    Thread.Sleep(2000);
                    return;
                }

                Record1ccFlowRateData();
            }

            // Shared end of both paths: the proportional valve is zeroed and the step is stopped.
            Valves.ProportionalValveDAC = 0;
            StopTimer();
        }

        /// <summary>
        /// The loop path has no flow-controller run, so after recording, the QAQC flow rate and
        /// setpoint are zeroed and the volume fields are set to the nominal sample volume. For
        /// example, 2.5 is stored for both.
        /// </summary>
        private void Record1ccFlowRateData()
        {
            RecordFlowRateData(FlowTypes.Sample);
            QAQCModel.Flow.FlowRate = 0;
            QAQCModel.Flow.FlowRateSetpoint = 0;
            QAQCModel.Flow.Volume = Math.Round(Parameters.SequenceItem.SampleVolume, 2);
            QAQCModel.Flow.VolumeSetpoint = Math.Round(Parameters.SequenceItem.SampleVolume, 2);
        }

        /// <summary>
        /// Order matters: flow stops before the data is recorded, and the data is recorded before
        /// Clear resets the controller.
        /// </summary>
        private void FlowEnding()
        {
            FlowController.StopFlowing();
            RecordFlowRateData(FlowTypes.Sample);
            FlowController.Clear();
            Valves.ProportionalValveDAC = 0;
            StopFlow();
        }

        private bool IsEvacuatingReservoirNecessary()
        {
            if (_TargetVolume > 250 || PressureSensors.Reservoir.Value > 3) return true;
            return false;
        }

        private bool IsPulseEvac1Criteria()
        {
            // Triggers when reservoir pressure reaches the cutoff, or when system and reservoir
            // pressures are within PulseEvacReservoirDiff of each other.
            if (PressureSensors.Reservoir.Value >= Method.PulseEvacReservoirCutOff ||
                Math.Abs(PressureSensors.System.Value - PressureSensors.Reservoir.Value) <=
                Method.PulseEvacReservoirDiff)
                return true;
            return false;
        }

        private bool IsPulseEvac2Criteria()
        {
            // Triggers only while attempts remain. Together with the ReEvac count check, this caps
            // the number of re-evacuations.
            if (FlowController.Volume > Method.PulseEvacVolumeCutOff && _EvacCount < Method.PulseEvacAttempts)
                return true;
            return false;
        }

        private bool IsPulseVac()
        {
            if (Method.PulseEvacType.IsEnabled())
                return true;
            return false;
        }

        private bool GetIsSampleWithinRange()
        {
            // Gives a whole-number percentage. For example, 180 of 200 rounds to 0.90 and gives
            // 90, which is then compared with the configured minimum.
            var x = Math.Round(FlowController.TotalVolume/SequenceItem.SampleVolume, 2)*100;
            if (x < Configuration.AcceptableMinSampleVolumePercentage) return false;
            return true;
        }

        private enum CurrentOperation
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
    }
}
