/*
 * Runs the sample-trapping step as a per-tick state machine. Start moves the sample into position.
 * Tick sets the valves and trap heaters, then handles the sample in one of two ways. Volumes of 5
 * and up are metered through the proportional valve. Volumes from 1 to under 5 run a timed loop
 * flush, equilibrate and loop-valve sequence. Finish records data, shuts the valves and takes a
 * heated 7650 sample out of the oven. In the metered path, _CurrentOperation carries progress
 * between ticks, and pulse evacuation can loop back through ReEvac for repeated fills.
 */
using System;
using System.Diagnostics;
using System.Threading;
using Belrador.Common.Functions.Formats.Numerics;
using Belrador.IMS.Enums;
using BelraRa.Infrastructure.Enums;
using BelraRa.Infrastructure.Extensions;
using BelraRa.Infrastructure.Utils;
using BelraRa.Models.Core.Base;
using BelraRa.Modules.C2.Process.Parameters;
using BelraRa.Data.Enums;

namespace BelraRa.Modules.C2.Process.Steps
{
    internal sealed class S09_SampleTrap : C2StepBase
    {
        /// <summary>
        /// Progress of the metered path; starts at Nothing, the enum default, and is moved only by
        /// Tick.
        /// </summary>
        private CurrentOperation _CurrentOperation;
        /// <summary>
        /// Time the current Stablizing wait began; set on leaving Nothing and after each ReEvac
        /// pass.
        /// </summary>
        private DateTime _DT;
        /// <summary>
        /// Count of completed ReEvac passes; compared with PulseEvacAttempts and, while zero,
        /// allows the pressure-compensation calculation in FlowStarting.
        /// </summary>
        private int _EvacCount;
        /// <summary>
        /// Sampling limit in minutes, compared with Elapsed.TotalMinutes in Tick because the base
        /// step timeout is switched off in the constructor.
        /// </summary>
        private readonly int _SampleTimeOut;
        /// <summary>
        /// Proportional-valve DAC the flow controller starts from; taken from configuration and
        /// possibly raised in pulse mode from the previous pass's final DAC.
        /// </summary>
        private byte _StartingPVDac;
        private double _TargetFlowRate;
        private double _TargetVolume;
        /// <summary>
        /// Stopwatches timing the three six-second phases of the small-volume path; each is started
        /// once and not reset here, so each phase runs one time per step instance.
        /// </summary>
        private Stopwatch _LoopFlushStopwatch = new Stopwatch();
        private Stopwatch _EquilibrateStopwatch = new Stopwatch();
        private Stopwatch _RaiseGripperStopwatch = new Stopwatch();

        /// <summary>
        /// Cleared once a timeout branch has been handled, so the time limit is acted on only once
        /// per step.
        /// </summary>
        private bool _CheckForTimeOut = true;
        /// <summary>
        /// Set before the first position check so IsPositionValid runs on one tick only, whatever
        /// its result.
        /// </summary>
        private bool _IsPositionChecked;

        public S09_SampleTrap(CoreBase core, C2Parameters parameters) : base(core, parameters, "9")
        {
            Description = "Trap Sample";
            IsTimeOutEnabled = false;

            _SampleTimeOut = 300;
        }

        /// <summary>
        /// Writes the step's intended settings to the CSV log; these are fixed labels, not live
        /// readings.
        /// </summary>
        protected override void UpdateCSVStepValues()
        {
            UpdateCSVItem("Duration", "Until target volume reached");
            UpdateCSV_IMSValvePositions(EightPortValvePositions.Start, TrapValvePositions.Ignore,
                LoopValvePositions.Inline);
            UpdateCSVItem("CtsEvacControlValve", ConvertTrueFalseToOnOff(false));
            UpdateCSVItem("CtsResIsoValve", "ctrl");
            UpdateCSVItem("CtsPumpIsoValve", "ctrl");
        }

        protected override bool Finish()
        {
            // Base finish runs first; its result is returned unless oven removal throws, in which
            // case a fatal error is set and false is returned.
            var success = base.Finish();

            RecordEndOfStepData();

            TurnOffAllValves(false, true);

            if (GetIs7650Sample())
            {
                if (Method.IsSampleHeated)
                {
                    SetStatus("Removing Sample from Oven");

                    try
                    {
                        // IsSampleInOven is cleared only when the robot reports a successful
                        // removal; a false return leaves it set without raising an error.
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
            // Stops and records any running flow and finishes the step before logging the end
            // pressures and the stream, trap and loop voltages as a fatal error.
            base.OnTimeOut();

            FlowEnding();

            Finish();

            var lastVoltages = string.Format("SSV: {0} TV: {1} LV: {2}", VoltageSensors.Stream.Value, VoltageSensors.Trap.Value, VoltageSensors.Loop.Value);
            SetError(string.Format("Sample Timed Out. End Sys: {0}. End Res:{1}. {2}",
                PressureSensors.System.Value.ToString("N2"), PressureSensors.Reservoir.Value.ToString("N2"),lastVoltages), true);
        }

        protected override bool Start()
        {
            // A zero sample volume skips positioning; Tick then falls straight through to zeroing
            // the valve DAC and stopping the timer.
            if (SequenceItem.SampleVolume == 0)
                return base.Start();

            _TargetVolume = SequenceItem.SampleVolume;

            // If moving to the sample position fails, base.Start is never called and false is
            // returned.
            var success = GotoSamplePosition(Method.IsSampleHeated);

            return success ? base.Start() : success;
        }

        protected override void Tick()
        {
            // Valve setup is repeated every tick, and a failed set returns early so the next tick
            // tries again; volumes below 1 set no valves at all.
            if (SequenceItem.SampleVolume >= 5)
            {
                if (!SetValvesAndGetSuccess(GetStreamSelectPosition(), TrapValvePositions.M2M3,
                    LoopValvePositions.Inline)) return;
            }
            else if (SequenceItem.SampleVolume >= 1)
            {
                if (!SetValvesAndGetSuccess(GetStreamSelectPosition(), TrapValvePositions.Off,
                    LoopValvePositions.Off)) return;
            }

            // An invalid position only skips this one tick; later ticks carry on because the flag
            // is already set.
            if (!_IsPositionChecked)
            {
                _IsPositionChecked = true;

                if (!IsPositionValid(Method.IsSampleHeated)) return;
            }

            Valves.C2FCarrier = true;

            // Trap heaters are driven every tick through the Control overrides below, before any
            // flow logic.
            ControlAllTraps();
            
            if (SequenceItem.SampleVolume >= 5)
            {
                // Once past the limit, there are four outcomes. At 50% or more of the setpoint
                // (e.g. 120 of 200 = 0.6) the step warns and continues. With continue-on-error and
                // at least the acceptable percentage, it also continues. With continue-on-error
                // but too little volume, it flags IsSampleErrored. Otherwise it raises a fatal
                // error and sets IsTimedOut.
                if (_CheckForTimeOut && Elapsed.TotalMinutes > _SampleTimeOut)
                {
                    if ((FlowController.TotalVolume / FlowController.VolumeSetpoint) >= 0.5)
                    {
                        SetError("Sample Volume Timed Out. Continuing on", false);
                        // Only an active flow is sent to FlowEnding; in any other state the state
                        // machine carries on, now without a time limit.
                        if (_CurrentOperation == CurrentOperation.Flowing)
                            _CurrentOperation = CurrentOperation.FlowEnding;
                        _CheckForTimeOut = false;
                    }
                    else if (Configuration.IsContinueOnErrorEnabled && GetIsSampleWithinRange())
                    {
                        var lastVoltages = string.Format("SSV: {0} TV: {1} LV: {2}", VoltageSensors.Stream.Value, VoltageSensors.Trap.Value, VoltageSensors.Loop.Value);
                        SetError(string.Format("C.O.E. Sampling Timed Out. Continuing on",
                            PressureSensors.System.Value.ToString("N2"),
                            PressureSensors.Reservoir.Value.ToString("N2"),lastVoltages), false);
                        if (_CurrentOperation == CurrentOperation.Flowing)
                            _CurrentOperation = CurrentOperation.FlowEnding;
                        _CheckForTimeOut = false;
                    }
                    else
                    {
                        if (Configuration.IsContinueOnErrorEnabled && !GetIsSampleWithinRange())
                        {
                            var lastVoltages = string.Format("SSV: {0} TV: {1} LV: {2}", VoltageSensors.Stream.Value, VoltageSensors.Trap.Value, VoltageSensors.Loop.Value);
                            SetError(string.Format("C.O.E. Sampling Timed Out. Ending System Psia: {0}. Ending Reservoir Psia:{1}. {2}",
                            PressureSensors.System.Value.ToString("N2"),
                            PressureSensors.Reservoir.Value.ToString("N2"),lastVoltages), false);
                            Parameters.IsSampleErrored = true;
                            // Cleared so the error is raised once and the step can finish.
                            if (_CurrentOperation == CurrentOperation.Flowing)
                                _CurrentOperation = CurrentOperation.FlowEnding;
                            _CheckForTimeOut = false;
                            return;
                        }
                        else
                        {
                            var lastVoltages = string.Format("SSV: {0} TV: {1} LV: {2}", VoltageSensors.Stream.Value, VoltageSensors.Trap.Value, VoltageSensors.Loop.Value);
                            SetError(string.Format("Sampling Time Out. Ending System Psia: {0}. Ending Reservoir Psia:{1}. {2}",
                            PressureSensors.System.Value.ToString("N2"),
                            PressureSensors.Reservoir.Value.ToString("N2"),lastVoltages), true);
                            // Returns before the state machine, so no further flow control runs
                            // after the fatal timeout.
                            IsTimedOut = true;
                            return;
                        }
                    }
                }

                // Reservoir pressure is sampled on every tick of the metered path, in every state.
                FlowController.TakeReservoirPressureSamples(PressureSensors.Reservoir.Value);
                switch (_CurrentOperation)
                {
                    // Evacuates the reservoir first when needed; while IsEvacuatingReservoir
                    // returns true the tick ends and this case runs again next tick.
                    case CurrentOperation.Nothing:
                        if (IsEvacuatingReservoirNecessary())
                            if (IsEvacuatingReservoir(false)) return;

                        Valves.CtsEvacReservoir = false;
                        _DT = DateTime.Now;
                        _CurrentOperation = CurrentOperation.Stablizing;
                        return;

                    // Holds for 6 seconds measured from _DT before moving to FlowStarting.
                    case CurrentOperation.Stablizing:
                        if (DateTime.Now.Subtract(_DT).TotalSeconds < 6)
                        {
                            SetStatus("Stabilizing");
                            return;
                        }

                        _CurrentOperation = CurrentOperation.FlowStarting;
                        return;

                    case CurrentOperation.FlowStarting:
                        // The method's flow rate is clamped to 5..30, e.g. 40 becomes 30 and 2
                        // becomes 5.
                        _TargetFlowRate = Method.SampleTrappingFlowRate;

                        if (_TargetFlowRate > 30)
                            _TargetFlowRate = 30;
                        else if (_TargetFlowRate < 5)
                            _TargetFlowRate = 5;

                        _StartingPVDac = Parameters.Configuration.SampleFlowPVStartingDAC;

                        var extendedVolume = (double)0;
                        // Pressure-compensated volume is computed only before the first
                        // re-evacuation. If it already reaches the target, the controller is
                        // loaded with data and the step goes straight to FlowEnding without
                        // starting flow.
                        if (Method.IsPresCompCalcEnabled && _EvacCount == 0)
                        {
                            extendedVolume = SVC.GetSVC(_TargetVolume, PressureSensors.System.Value, Parameters.SamplePreflushPressure, Method.InstrumentVolume);

                            if (extendedVolume >= _TargetVolume)
                            {
                                FlowController.SetData(_TargetFlowRate, _TargetVolume, _StartingPVDac, extendedVolume, PressureSensors.Reservoir.Value, PressureSensors.System.Value);

                                _CurrentOperation = CurrentOperation.FlowEnding;
                                return;
                            }
                        }

                        // In pulse mode after an earlier pass, the starting DAC is raised to 20
                        // below the previous final DAC when that is higher, e.g. final 150 and
                        // start 100 gives 130.
                        if (IsPulseVac())
                        {
                            if (FlowController.ExtendedVolume > 0)
                            {
                                if ((FlowController.FinalDAC - 20) > _StartingPVDac)
                                {
                                    _StartingPVDac = Bytes.LimitToByte(FlowController.FinalDAC - 20);
                                }
                            }
                        }

                        if (Parameters.Configuration.IsRealTimeEnabled)
                            Parameters.RTEvacController.SetExtractStartTime(DateTime.Now, PressureSensors.System.Value);

                        StartFlow();
                        SetStatus("Flow starting");

                        // extendedVolume is zero here unless the compensation calculation ran and
                        // gave less than the target.
                        FlowController.StartFlowing(_TargetFlowRate, _TargetVolume, _StartingPVDac, extendedVolume, PressureSensors.Reservoir.Value, PressureSensors.System.Value, 5.0);
                        
                        _CurrentOperation = CurrentOperation.Flowing;
                        return;

                    case CurrentOperation.Flowing:
                        // Pulse mode measures progress with TotalVolume and non-pulse mode with
                        // Volume; once the relevant value reaches the target the step moves to
                        // FlowEnding.
                        if (IsPulseVac() & FlowController.TotalVolume < _TargetVolume)
                        {
                            // Mode 1 pulses when reservoir pressure hits the cutoff or is within
                            // PulseEvacReservoirDiff of system pressure. Mode 2 pulses when
                            // FlowController.Volume exceeds the volume cutoff and attempts remain.
                            // A pulse stops flow and goes to ReEvac.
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
                            
                            // The controller supplies a new proportional-valve DAC each tick while
                            // flowing.
                            Valves.ProportionalValveDAC = FlowController.GetProportionalValveDAC();
                            SetStatus("Sample Flowing");
                        }
                        else if (!IsPulseVac() && FlowController.Volume < _TargetVolume)
                        {
                            Valves.ProportionalValveDAC = FlowController.GetProportionalValveDAC();
                            SetStatus("Sample Flowing");
                        }
                        else
                        {
                            _CurrentOperation = CurrentOperation.FlowEnding;
                        }
                        return;

                    case CurrentOperation.FlowEnding:
                        SetStatus("Finished Flowing");
                        // FlowEnding stops and records the flow; Finishing then leaves the switch
                        // for the shared stop at the end of Tick.
                        FlowEnding();
                        _CurrentOperation = CurrentOperation.Finishing;
                        return;
                    case CurrentOperation.ReEvac:
                        // Flow is stopped and the reservoir re-evacuated; the tick returns until
                        // evacuation is done.
                        StopFlow();
                        
                        if (IsEvacuatingReservoir(false)) return;

                        // Turn off fans until liquids curtain drains
                        Fans.WaterTrapFan = false;

                        _DT = DateTime.Now;

                        _EvacCount++;
                        // Once the pulse count exceeds PulseEvacAttempts, the step goes to
                        // FlowEnding, which records the flow data and clears the controller.
                        if (_EvacCount > Method.PulseEvacAttempts)
                        {
                            _CurrentOperation = CurrentOperation.FlowEnding;
                            return;
                        }
                        
                        // Otherwise the cycle restarts from Stablizing; FlowStarting then skips
                        // pressure compensation because _EvacCount is above zero.
                        _CurrentOperation = CurrentOperation.Stablizing;
                        return;
                    // Finishing leaves the switch and reaches the DAC reset and StopTimer below.
                    case CurrentOperation.Finishing:
                        break;
                }
            }
            else if (SequenceItem.SampleVolume >= 1)
            {
                // Small-volume path: the loop valve is switched to Flush first, blocking the tick
                // for 2 seconds and returning so the next tick re-reads the position; this check
                // stops once the flush stopwatch is running.
                if (!_LoopFlushStopwatch.IsRunning)
                {
                    if (Instrument.Instrument7200.RotaryValveController.LoopValvePosition != LoopValvePositions.Flush)
                    {
                        Instrument.Instrument7200.RotaryValveController.ResetLoopValve();
                        Instrument.Instrument7200.RotaryValveController.SetLoopValvePosition(LoopValvePositions.Flush);
                        Thread.Sleep(2000);
                        return;
                    }
                }

                if (!_LoopFlushStopwatch.IsRunning)
                    _LoopFlushStopwatch.Start();

                // Phases run in order on separate stopwatches: 6 s loop flush, then 6 s
                // equilibrate, then a 6 s gripper raise for a 7650 on inlet one.
                if (_LoopFlushStopwatch.Elapsed.TotalSeconds < 6)
                {
                    // Step 1
                    Valves.CtsLoopFlush = true;

                    SetStatusBySeconds("Flushing Loop", _LoopFlushStopwatch.Elapsed.TotalSeconds, 6);
                    return;
                }

                Valves.CtsLoopFlush = false;

                if (!_EquilibrateStopwatch.IsRunning)
                    _EquilibrateStopwatch.Start();

                if (_EquilibrateStopwatch.Elapsed.TotalSeconds < 6)
                {
                    // Step 2                      
                    SetStatusBySeconds("Equilibrating", _EquilibrateStopwatch.Elapsed.TotalSeconds, 6);

                    return;
                }

                if (SequenceItem.Inlet == InletPositionTypes.One && SequenceItem.InletType == InletTypes.E7650)
                {
                    // RaiseGripper is sent on every tick until the 6 seconds pass.
                    Instrument.Instrument7650.RobotCommands.RaiseGripper();

                    if (!_RaiseGripperStopwatch.IsRunning)
                        _RaiseGripperStopwatch.Start();

                    if (_RaiseGripperStopwatch.Elapsed.TotalSeconds < 6)
                    {
                        // Step 3
                        SetStatusBySeconds("Raising Gripper", _RaiseGripperStopwatch.Elapsed.TotalSeconds, 6);
                        return;
                    }
                }

                // The loop valve is then set Off the same way as the flush move; only once it
                // reads Off does the tick fall through to stop the step.
                if (Instrument.Instrument7200.RotaryValveController.LoopValvePosition != LoopValvePositions.Off)
                {
                    SetStatus("Setting Loop Valve to Off");
                    Instrument.Instrument7200.RotaryValveController.ResetLoopValve();
                    Instrument.Instrument7200.RotaryValveController.SetLoopValvePosition(LoopValvePositions.Off);
                    Thread.Sleep(2000);
                    return;
                }
            }

            // Shared exit for the Finishing state, the completed small-volume sequence and volumes
            // below 1: the valve DAC is zeroed and the step timer stopped.
            Valves.ProportionalValveDAC = 0;
            StopTimer();
            
        }

        /// <summary>
        /// Trap overrides hold each zone at the method's trapping temperature for this step; the
        /// other numeric arguments pass unchanged to the base heater controls.
        /// </summary>
        protected override void ControlTrap1()
        {
            ControlHeater1(Method.Trap1TrappingTemperature, 25, 3, -1);
        }

        protected override void ControlTrap2()
        {
            ControlHeater2(Method.Trap2TrappingTemperature, 25, 3, -1);
        }

        protected override void ControlC2Trap()
        {
            ControlC2Trap(Method.C2TrappingTemperature, 65, 3, -1);
        }

        protected override void ControlC2FTrap()
        {
            ControlC2F(Method.C2FTrappingTemperature, 25, 3, -1);
        }

        protected override void ControlWaterTrap()
        {
            ControlWaterTrap(Method.WaterTrapTrappingTemperature, 25, 3, -1);
        }

        /// <summary>
        /// Shared by the FlowEnding state and OnTimeOut. The real-time stop is stamped, and flow
        /// data is recorded before the controller is cleared. Then the valve DAC is zeroed and flow
        /// stopped.
        /// </summary>
        private void FlowEnding()
        {
            if (Parameters.Configuration.IsRealTimeEnabled)
                Parameters.RTEvacController.SetExtractStopTime(DateTime.Now);

            FlowController.StopFlowing();
            RecordFlowRateData(FlowTypes.Sample);
            FlowController.Clear();

            Valves.ProportionalValveDAC = 0;

            StopFlow();
        }

        /// <summary>
        /// Skips evacuation only for targets up to 250 with reservoir pressure up to 3: target 200
        /// at 2.5 skips it, while target 300 or reservoir 4 evacuates.
        /// </summary>
        private bool IsEvacuatingReservoirNecessary()
        {
            if (_TargetVolume <= 250 && PressureSensors.Reservoir.Value <= 3) return false;
            return true;

        }
        /// <summary>
        /// Either condition triggers a pulse: reservoir at or above PulseEvacReservoirCutOff, or
        /// system and reservoir pressures within PulseEvacReservoirDiff of each other.
        /// </summary>
        private bool IsPulseEvac1Criteria()
        {
            if (PressureSensors.Reservoir.Value >= Method.PulseEvacReservoirCutOff |
                Math.Abs(PressureSensors.System.Value - PressureSensors.Reservoir.Value) <=
                Method.PulseEvacReservoirDiff)
                return true;

            return false;
        }

        /// <summary>
        /// Also requires _EvacCount below PulseEvacAttempts, so mode 2 stops pulsing after that
        /// many passes.
        /// </summary>
        private bool IsPulseEvac2Criteria()
        {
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

        /// <summary>
        /// Delivered volume is compared as a whole percent: TotalVolume 180 of SampleVolume 400
        /// gives 0.45, i.e. 45, so a minimum of 50 returns false. It is called only on the 5-and-up
        /// path, so SampleVolume is non-zero.
        /// </summary>
        private bool GetIsSampleWithinRange()
        {
            var sampleVolume = Math.Round(FlowController.TotalVolume / SequenceItem.SampleVolume, 2) * 100;
            if (sampleVolume < Configuration.AcceptableMinSampleVolumePercentage) return false;
            return true;
        }

        /// <summary>
        /// Metered-path states in order Nothing, Stablizing, FlowStarting, Flowing, FlowEnding,
        /// Finishing; ReEvac loops back to Stablizing or on to FlowEnding.
        /// </summary>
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
