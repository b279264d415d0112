/*
 * Traps calibration standard, choosing its path on each tick from SequenceItem.CalStdVolume. A
 * volume of 0 stops the timer at once. A volume of 5 or more runs a flow state machine like the
 * internal standard step's, with reservoir evacuation only when needed, a flow rate clamped to
 * 5–30, the configured starting DAC and pressure compensation based on the preflush pressure from
 * S06_CalStdFlush. From 1 to below 5 the trap is bypassed, and the loop is flushed, switched to
 * MSD, equilibrated and turned off. Any other volume, such as 0.5 or a negative value, sets no
 * valves and stops the timer after one round of trap control.
 */
using BelraRa.Modules.C2.Process.Parameters;
using BelraRa.Models.Core.Base;
using BelraRa.Infrastructure.Enums;
using BelraRa.Infrastructure.Utils;
using BelraRa.Data.Enums;
using System;
using System.Diagnostics;
using Belrador.IMS.Enums;
using System.Threading;
using System.Windows.Controls;
//*************************************************//
namespace BelraRa.Modules.C2.Process.Steps
{
    #pragma warning disable 108, 1591
    //****************************************************************************//
    internal sealed class S07_CalStdTrap : C2StepBase
    {
        #region Definitions

        private enum CurrentOperation
        {
            Nothing,
            Preflush,
            Stablizing,
            FlowStarting,
            Flowing,
            FlowEnding,
            Finishing
        }

        #endregion Definitions

        private CurrentOperation _CurrentOperation;
        private DateTime _DT;
        private byte _StartingPVDac;
        private double _TargetFlowRate;
        private double _TargetVolume;
        private double _TotalVolumeOffset;
        /// <summary>
        /// Declared as 20, but the constructor overwrites it with 300; Tick compares it with
        /// elapsed minutes, so the limit is 300 minutes.
        /// </summary>
        private readonly int _SampleTimeOut = 20;
        /// <summary>
        /// The two stopwatches time the flush and equilibrate phases of the bypass path; each phase
        /// checks IsRunning to tell whether it has begun.
        /// </summary>
        Stopwatch _LoopFlushStopwatch = new Stopwatch();
        Stopwatch _EquilibrateStopwatch = new Stopwatch();

        public S07_CalStdTrap(CoreBase core, C2Parameters parameters) : base(core, parameters, "7")
        {
            GroupId = "7";
            Description = "Trap Cal Std"; 
            // With the base timeout off, the time limit for this step comes from the Elapsed check
            // in Tick.
            IsTimeOutEnabled = false;
            _SampleTimeOut = 300;

        }

        #region Private/Protected Methods

        protected override void UpdateCSVStepValues()
        {
            UpdateCSVItem("Duration", "Until target volume reached");
            UpdateCSV_IMSValvePositions(EightPortValvePositions.Ignore, TrapValvePositions.Ignore, LoopValvePositions.Inline);
            UpdateCSVItem("CtsEvacControlValve", ConvertTrueFalseToOnOff(false));
            UpdateCSVItem("CtsResIsoValve", "ctrl");
            UpdateCSVItem("CtsPumpIsoValve", "ctrl");
        }

        protected override bool Finish()
        {
            RecordEndOfStepData();
            TurnOffAllValves();
            return base.Finish();
        }

        /// <summary>
        /// FlowEnding in this class does not store the valve DAC, so nothing from a timed-out run
        /// is carried forward.
        /// </summary>
        protected override void OnTimeOut()
        {
            base.OnTimeOut();

            FlowEnding();
            Finish();

            var error = string.Format("SSV: {0} TV: {1} LV: {2}", VoltageSensors.Stream.Value, VoltageSensors.Trap.Value, VoltageSensors.Loop.Value);

            SetError(string.Format("Cal. Std. Timed Out. End Sys: {0}. End Res:{1}. {2}", PressureSensors.System.Value.ToString("N2"), PressureSensors.Reservoir.Value.ToString("N2"), error));
        }

        protected override bool Start()
        {
            // The rotary valve controller is reset before the target volume is read.
            Instrument.Instrument7200.RotaryValveController.Reset();
            _TargetVolume = SequenceItem.CalStdVolume;
            return base.Start();
        }

        protected override void Tick()
        {
            // A zero volume ends the step without touching valves or traps.
            if (SequenceItem.CalStdVolume == 0)
            {
                StopTimer();
                return;
            }

            Valves.C2FCarrier = true; /* C2F -  carrier helium */

            // Valve sets by volume: 5 or more uses CalStd, M2M3 and Inline; 1 to below 5 keeps
            // trap and loop Off; below 1 sets none.
            if(SequenceItem.CalStdVolume >= 5)
            {
                if (!SetValvesAndGetSuccess(EightPortValvePositions.CalStd, TrapValvePositions.M2M3, LoopValvePositions.Inline))
                    return;
            }
            else if (SequenceItem.CalStdVolume >= 1)
            {
                if (!SetValvesAndGetSuccess(EightPortValvePositions.CalStd, TrapValvePositions.Off, LoopValvePositions.Off))
                    return;
            }            

            ControlAllTraps();

            /* Check if its a full Cal Std run */
            if(SequenceItem.CalStdVolume >= 5)
            {
                // Trace: past 300 minutes with 60 of a 100 setpoint delivered (0.6), the error is
                // not fatal, the flow ends and the switch below runs Finishing in this same tick;
                // with 40 of 100, the error is fatal, IsTimedOut is set and the tick returns.
                if(Elapsed.TotalMinutes > _SampleTimeOut)
                {
                    if ((FlowController.Volume/FlowController.VolumeSetpoint) >= 0.5)
                    {
                        SetError("Cal. Std. Timed Out. Continuing on", false);
                        FlowEnding();
                        _CurrentOperation = CurrentOperation.Finishing;
                    }
                    else
                    {
                        var error = string.Format("SSV: {0} TV: {1} LV: {2}", VoltageSensors.Stream.Value, VoltageSensors.Trap.Value, VoltageSensors.Loop.Value);
                        SetError(string.Format("Cal. Std. Time Out. Ending System Psia: {0}. Ending Reservoir Psia:{1}. {2}", PressureSensors.System.Value.ToString(), PressureSensors.Reservoir.Value.ToString(), error), true);
                        IsTimedOut = true;

                        return;
                    }   
                }

                // Sampling runs on every full-volume tick, ahead of the state switch.
                FlowController.TakeReservoirPressureSamples(PressureSensors.Reservoir.Value);

                switch (_CurrentOperation)
                {
                    case CurrentOperation.Nothing:
                        // Evacuation is waited on only when IsEvacuatingReservoirNecessary says
                        // so; otherwise the state moves on in this tick.
                        if (IsEvacuatingReservoirNecessary() && IsEvacuatingReservoir())
                            return;

                        Valves.CtsEvacReservoir = false;
                        _DT = DateTime.Now;
                        _CurrentOperation = CurrentOperation.Stablizing;
                        break;

                    case CurrentOperation.Stablizing:
                        if (DateTime.Now.Subtract(_DT).TotalSeconds < 6)
                        {
                            SetStatus("Stabilizing");
                            break;
                        }

                        _CurrentOperation = CurrentOperation.FlowStarting;
                        break;

                    case CurrentOperation.FlowStarting:
                        _TargetFlowRate = Method.CalStdTrappingFlowRate;
                        // Example: a method rate of 40 is cut to 30, one of 2 is raised to 5, and
                        // 12 is used as it stands.
                        if (_TargetFlowRate > 30)
                            _TargetFlowRate = 30;
                        else if (_TargetFlowRate < 5)
                            _TargetFlowRate = 5;

                        // Unlike the internal standard step, the starting DAC always comes from
                        // configuration, with no value carried from an earlier run.
                        _StartingPVDac = Parameters.Configuration.CalStdFlowPVStartingDAC;

                        if (Method.IsPresCompCalcEnabled)
                        {
                            // Parameters.CalibrationStandardPreflushPressure is the system
                            // pressure S06_CalStdFlush recorded at the start of its preflush.
                            _TotalVolumeOffset = SVC.GetSVC(_TargetVolume, PressureSensors.System.Value, Parameters.CalibrationStandardPreflushPressure, Method.InstrumentVolume);

                            if (_TotalVolumeOffset >= _TargetVolume)
                            {
                                FlowController.SetData(_TargetFlowRate, _TargetVolume, _StartingPVDac, _TotalVolumeOffset, PressureSensors.Reservoir.Value, PressureSensors.System.Value);
                                _CurrentOperation = CurrentOperation.FlowEnding;
                                break;
                            }
                        }

                        StartFlow();
                        SetStatus("Flow starting");
                        // The last argument is 5 here, against 10 in the internal standard step.
                        FlowController.StartFlowing(_TargetFlowRate, _TargetVolume, _StartingPVDac, _TotalVolumeOffset, PressureSensors.Reservoir.Value, PressureSensors.System.Value, 5);
                        _CurrentOperation = CurrentOperation.Flowing;
                        break;

                    case CurrentOperation.Flowing:
                        // While the volume is below target, the controller's DAC is written to the
                        // proportional valve on each tick.
                        if (FlowController.Volume < _TargetVolume)
                        {
                            Valves.ProportionalValveDAC = FlowController.GetProportionalValveDAC();
                            SetStatus(string.Format("Cal. Std. Flowing {0}", FlowController.VolumeStatus));
                            break;
                        }

                        _CurrentOperation = CurrentOperation.FlowEnding;
                        break;

                    case CurrentOperation.FlowEnding:
                        SetStatus("Cal. Std. Finished Flowing");

                        FlowEnding();
                        _CurrentOperation = CurrentOperation.Finishing;
                        break;

                    case CurrentOperation.Finishing:
                        StopTimer();
                        break;
                }
            }
            /* Do TRAP bypass on 7200CTS Side */
            else if (SequenceItem.CalStdVolume >= 1)
            {
                // On the bypass path the loop valve is first moved to Flush; after each command
                // the thread sleeps 2 seconds and the tick returns, so the next tick checks the
                // position again.
                if (!_LoopFlushStopwatch.IsRunning)
                {
                    if (Instrument.Instrument7200.RotaryValveController.LoopValvePosition != LoopValvePositions.Flush)
                    {
                        Instrument.Instrument7200.RotaryValveController.SetLoopValvePosition(LoopValvePositions.Flush);
                        System.Threading.Thread.Sleep(2000);
                        return;
                    }
                }

                // Once this stopwatch runs, the Flush position check above is skipped on later
                // ticks.
                if (!_LoopFlushStopwatch.IsRunning)
                    _LoopFlushStopwatch.Start();

                // Example: ticks in the first 6 seconds keep CtsLoopFlush on; from 6 s the flush
                // valve goes off and the stream valve is sent to MSD.
                if (_LoopFlushStopwatch.Elapsed.TotalSeconds < 6)
                {
                    Valves.CtsLoopFlush = true;
                    SetStatusBySeconds("Flushing Loop", _LoopFlushStopwatch.Elapsed.TotalSeconds, 6);
                    return;
                }
                else
                {
                    Valves.CtsLoopFlush = false;
                    if (Instrument.Instrument7200.RotaryValveController.StreamSelectValvePosition != EightPortValvePositions.MSD)
                    {
                        Instrument.Instrument7200.RotaryValveController.SetStreamValvePosition(EightPortValvePositions.MSD);
                        System.Threading.Thread.Sleep(2000);
                        return;
                    }
                }

                if (!_EquilibrateStopwatch.IsRunning)
                {
                    // The loop valve reset is issued only once, when the equilibrate stopwatch
                    // starts.
                    Instrument.Instrument7200.RotaryValveController.ResetLoopValve();
                    _EquilibrateStopwatch.Start();
                }

                if (_EquilibrateStopwatch.Elapsed.TotalSeconds < 6)
                {
                    SetStatusBySeconds("Equilibrating", _EquilibrateStopwatch.Elapsed.TotalSeconds, 6);
                    return;
                }
                else
                {
                    // After 6 seconds of equilibrating, the loop valve must read Off before
                    // StopTimer is reached.
                    if (Instrument.Instrument7200.RotaryValveController.LoopValvePosition != LoopValvePositions.Off)
                    {
                        Instrument.Instrument7200.RotaryValveController.SetLoopValvePosition(LoopValvePositions.Off);
                        System.Threading.Thread.Sleep(2000);
                        return;
                    }
                }

                StopTimer();
            }
            else
                StopTimer();
        }

        protected override void ControlTrap1()
        {
            ControlHeater1(Method.Trap1TrappingTemperature);
        }

        protected override void ControlTrap2()
        {
            ControlHeater2(Method.Trap2TrappingTemperature);
        }

        protected override void ControlC2Trap()
        {
            ControlC2Trap(Method.C2TrappingTemperature, 65);
        }

        protected override void ControlC2FTrap()
        {
            ControlC2F(Method.C2FTrappingTemperature);
        }

        protected override void ControlWaterTrap()
        {
            ControlWaterTrap(Method.WaterTrapTrappingTemperature);
        }

        /// <summary>
        /// Stops the controller, records the flow as calibration standard data, clears the
        /// controller and zeroes the valve DAC before StopFlow.
        /// </summary>
        private void FlowEnding()
        {
            FlowController.StopFlowing();
            RecordFlowRateData(FlowTypes.CalibrationStandard);
            FlowController.Clear();

            Valves.ProportionalValveDAC = 0;
            StopFlow();
        }

        /// <summary>
        /// Evacuation is skipped only when the target is at most 250 and reservoir pressure is at
        /// most 3: a target of 200 at 2.5 skips it, while a target of 300 or a pressure of 3.2
        /// requires it.
        /// </summary>
        private bool IsEvacuatingReservoirNecessary()
        {
            if (_TargetVolume <= 250 && PressureSensors.Reservoir.Value <= 3)
                return false;

            return true;
        }

        #endregion Private/Protected Methods
    }
    //****************************************************************************//
}
