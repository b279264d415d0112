/*
 * Traps the calibration standard along one of two paths, chosen from SequenceItem.CalStdVolume on
 * every tick. A volume of 0 stops the timer at once, and a non-zero volume below 1 matches neither
 * path and reaches StopTimer on the first tick. A volume of 5 or more runs a metered state
 * machine: evacuate if needed, stabilise, start flow, drive the proportional valve, end flow. That
 * path clamps the flow rate to 10–30 and applies its own elapsed-time limit. A volume from 1 up to
 * 5 instead flushes the loop, moves stream select to Seven, equilibrates, turns the loop off and
 * records fixed QAQC flow data, with two stopwatches carrying its progress across ticks.
 */
using System;
using System.Diagnostics;
using System.Threading;
using Belrador.IMS.Enums;
using BelraRa.Data.Enums;
using BelraRa.Infrastructure.Enums;
using BelraRa.Infrastructure.Utils;
using BelraRa.Models.Core.Base;
using BelraRa.Modules.Cts.Process.Parameters;

namespace BelraRa.Modules.Cts.Process.Steps
{
    internal sealed class S07_CalStdTrap : CtsStepBase
    {
        //***************** enums **************************************************
        private enum CurrentOperation
        {
            Nothing = 0,
            Preflush = 1,
            Stablizing = 2,
            FlowStarting = 3,
            Flowing = 4,
            FlowEnding = 5,
            Finishing = 6
        }

        //***************** variables ************************************************************
        int _SampleTimeOut = 20;//20min for 1000cc
        private CurrentOperation _CurrentOperation;
        /// <summary>
        /// Wall-clock time at which the 6-second stabilising wait began.
        /// </summary>
        private DateTime _DT;
        private byte _StartingPVDac;
        /// <summary>
        /// Started on the first tick that sees the loop valve at Flush; its elapsed time gates the
        /// 6-second loop flush.
        /// </summary>
        private Stopwatch _LoopFlushStopwatch = new Stopwatch();
        /// <summary>
        /// Started once stream select is confirmed at Seven; its elapsed time gates the 6-second
        /// equilibrate wait.
        /// </summary>
        private Stopwatch _EquilibrateStopwatch = new Stopwatch();

        //***************** category variables ****************************
        private double _TargetFlowRate;
        private double _TargetVolume;
        private double _TotalVolumeOffset;

        // ***************** constructor
        // ********************************************
        /// <summary>
        /// The step responsible for trapping the Calibration Standard.
        /// </summary>
        /// <param name="core">The core object of the system.</param>
        /// <param name="parameters">The CTS parameters of the system.</param>
        public S07_CalStdTrap(CoreBase core, CtsParameters parameters)
            : base(core, parameters, "7")
        {
            UniqueId = "7";
            GroupId = "7";
            // 60 minutes replaces the field's initial value. Only the 5-or-more path compares it
            // with Elapsed.TotalMinutes.
            _SampleTimeOut = 60;
        }

        /// <summary>
        /// Finishes the step.
        /// </summary>
        /// <returns>Whether or not the finish was successful.</returns>
        protected override bool Finish()
        {
            RecordEndOfStepData();
            Valves.TurnOffAllValves();
            return base.Finish();
        }

        /// <summary>
        /// Called when the time out is triggered.
        /// </summary>
        protected override void OnTimeOut()
        {
            // The flow is stopped and recorded, then Finish turns all valves off, before the
            // sensor voltages and pressures are formatted into the error.
            base.OnTimeOut();
            FlowEnding();
            Finish();

            string sRunStats = string.Format("SSV: {0} TV: {1} LV: {2}", VoltageSensors.Stream.Value, VoltageSensors.Trap.Value, VoltageSensors.Loop.Value);
            SetError(string.Format("Cal. Std. Timed Out. End Sys: {0}. End Res:{1}. {2}", PressureSensors.System.Value.ToString("N2"),
                PressureSensors.Reservoir.Value.ToString("N2"), sRunStats), true);
        }

        /// <summary>
        /// Starts the step.
        /// </summary>
        /// <returns>Whether the start was successful.</returns>
        protected override bool Start()
        {
            // The target is copied at start. The path choice below reads SequenceItem.CalStdVolume
            // again on each tick.
            _TargetVolume = SequenceItem.CalStdVolume;
            return base.Start();
        }

        /// <summary>
        /// The application's Tick.
        /// </summary>
        protected override void Tick()
        {
            if (SequenceItem.CalStdVolume == 0)
                StopTimer();
            else
            {

                // From 5 up, the trap runs inline. From 1 to under 5, the trap and loop valves are
                // set Off for the loop path below.
                if (SequenceItem.CalStdVolume >= 5)
                {
                    if (!SetValvesAndGetSuccess(EightPortValvePositions.Four, TrapValvePositions.M2M3, LoopValvePositions.Inline))
                        return;
                }
                else if (SequenceItem.CalStdVolume >= 1)
                {
                    if (!SetValvesAndGetSuccess(EightPortValvePositions.Four, TrapValvePositions.Off, LoopValvePositions.Off))
                        return;
                }
                ControlHeater1(Method.Trap1TrappingTemperature, 25, 3, -1);
                ControlHeater2(Method.Trap2TrappingTemperature, 25, 3, -1);


                if (SequenceItem.CalStdVolume >= 5)
                {
                    // This limit is separate from the base time-out. For example, at 61 minutes
                    // with a 60-minute limit, 400 of 1000 metered (0.4) raises an error and marks
                    // the step timed out. With 600 of 1000 (0.6), it logs a non-stopping error,
                    // ends the flow, and carries on into the state machine in the same tick.
                    if (Elapsed.TotalMinutes > _SampleTimeOut)
                    {
                        if ((FlowController.Volume / FlowController.VolumeSetpoint) >= 0.5)//process is at least 50% complete,continue on.
                        {
                            SetError("Cal. Std. Timed Out. Continuing on", false);
                            FlowEnding();
                        }
                        else
                        {
                            string sRunStats = string.Format("SSV: {0} TV: {1} LV: {2}", VoltageSensors.Stream.Value, VoltageSensors.Trap.Value, VoltageSensors.Loop.Value);
                            SetError(string.Format("Cal. Std. Time Out. Ending System Psia: {0}. Ending Reservoir Psia:{1}. {2}",
                                PressureSensors.System.Value.ToString(), PressureSensors.Reservoir.Value.ToString(), sRunStats), true);
                            // The tick returns here without calling StopTimer.
                            IsTimedOut = true;
                            return;
                        }
                    }

                    FlowController.TakeReservoirPressureSamples(PressureSensors.Reservoir.Value);

                    switch (_CurrentOperation)
                    {
                        case CurrentOperation.Nothing:
                            // Evacuation is waited for only when IsEvacuatingReservoirNecessary
                            // says so; otherwise the step goes straight to stabilising.
                            if (IsEvacuatingReservoirNecessary())
                                if (IsEvacuatingReservoir(false))
                                    return;

                            Valves.CtsEvacReservoir = false;
                            _DT = DateTime.Now;
                            _CurrentOperation = CurrentOperation.Stablizing;
                            return;

                        case CurrentOperation.Stablizing:
                            if ((DateTime.Now - _DT).TotalSeconds < 6)
                                SetStatus("Stabilizing");
                            else
                                _CurrentOperation = CurrentOperation.FlowStarting;
                            return;

                        case CurrentOperation.FlowStarting:


                            // For example, a method rate of 50 becomes 30, 5 becomes 10, and 20
                            // stays. Because the result is at most 30, the < 40 test below always
                            // picks LowFlowPVStartingDAC, and no saved DAC raises it.
                            _TargetFlowRate = Method.CalStdTrappingFlowRate;
                            if (_TargetFlowRate > 30)
                                _TargetFlowRate = 30;
                            else if (_TargetFlowRate < 10)
                                _TargetFlowRate = 10;

                            if (_TargetFlowRate < 40)
                                _StartingPVDac = Parameters.Configuration.LowFlowPVStartingDAC;
                            else
                                _StartingPVDac = Parameters.Configuration.HighFlowPVStartingDAC;

                            if (Method.IsPresCompCalcEnabled)
                            {
                                // The preflush pressure comes from
                                // Parameters.CalibrationStandardPreflushPressure, which
                                // S06_CalStdFlush captured.
                                _TotalVolumeOffset = SVC.GetSVC(_TargetVolume, PressureSensors.System.Value, Parameters.CalibrationStandardPreflushPressure, Method.InstrumentVolume);
                                if (_TotalVolumeOffset >= _TargetVolume)
                                {
                                    FlowController.SetData(_TargetFlowRate, _TargetVolume, _StartingPVDac, _TotalVolumeOffset, PressureSensors.Reservoir.Value, PressureSensors.System.Value);
                                    _CurrentOperation = CurrentOperation.FlowEnding;
                                    return;
                                }
                            }

                            StartFlow();
                            SetStatus("Flow starting");
                            FlowController.StartFlowing(_TargetFlowRate, _TargetVolume, _StartingPVDac, _TotalVolumeOffset,
                                PressureSensors.Reservoir.Value, PressureSensors.System.Value, 10);
                            _CurrentOperation = CurrentOperation.Flowing;
                            return;

                        case CurrentOperation.Flowing:
                            // While below target, each tick copies FlowController's computed DAC
                            // to the proportional valve. Reaching the target moves to FlowEnding
                            // on the next tick.
                            if (FlowController.Volume < _TargetVolume)
                            {

                                Valves.ProportionalValveDAC = FlowController.GetProportionalValveDAC();
                                SetStatus(string.Format("Cal. Std. Flowing {0}", FlowController.VolumeStatus));

                                return;
                            }
                            _CurrentOperation = CurrentOperation.FlowEnding;
                            return;

                        case CurrentOperation.FlowEnding:
                            SetStatus("Cal. Std. Finished Flowing");
                            FlowEnding();
                            _CurrentOperation = CurrentOperation.Finishing;
                            return;

                        // Finishing breaks out of the switch so the tick reaches StopTimer.
                        case CurrentOperation.Finishing:
                            break;
                    }

                }
                else if (SequenceItem.CalStdVolume >= 1)//for 1cc
                {

                    // Until the loop valve reports Flush, each tick commands it there, blocks the
                    // calling thread for 2 seconds and returns. The stopwatch starts on the first
                    // tick that sees Flush.
                    if (!_LoopFlushStopwatch.IsRunning)
                    {
                        if (Instrument.Instrument7200.RotaryValveController.LoopValvePosition == LoopValvePositions.Flush)
                        {
                            _LoopFlushStopwatch.Start();
                        }
                        else
                        {
                            Instrument.Instrument7200.RotaryValveController.SetLoopValvePosition(LoopValvePositions.Flush);
                            Thread.Sleep(2000);
                            return;
                        }
                    }
                    // CtsLoopFlush is set on every tick within the 6 seconds and set off on each
                    // tick after them.
                    if (_LoopFlushStopwatch.Elapsed.TotalSeconds < 6)//flush stopwatch
                    {
                        Valves.CtsLoopFlush = true;
                        SetStatusBySeconds("Flushing Loop", _LoopFlushStopwatch.Elapsed.TotalSeconds, 6);
                        return;
                    }
                    else
                    {
                        Valves.CtsLoopFlush = false;

                        // Stream select must reach Seven before equilibrating. Each tick that sees
                        // another position commands Seven, sleeps 2 seconds and returns.
                        if (Instrument.Instrument7200.RotaryValveController.StreamSelectValvePosition == EightPortValvePositions.Seven)
                        {
                        }
                        else
                        {
                            Instrument.Instrument7200.RotaryValveController.SetStreamValvePosition(EightPortValvePositions.Seven);
                            Thread.Sleep(2000);
                            return;
                        }

                        // The stopwatch starts once and keeps running, so later ticks reuse its
                        // elapsed time.
                        if (!_EquilibrateStopwatch.IsRunning)
                            _EquilibrateStopwatch.Start();
                        if (_EquilibrateStopwatch.Elapsed.TotalSeconds < 6)//other stopwatch timing of 6sec
                        {
                            SetStatusBySeconds("Equilibrating", _EquilibrateStopwatch.Elapsed.TotalSeconds, 6);
                            return;
                        }
                        else
                        {

                            // The loop valve is moved to Off the same way, commanding it, sleeping
                            // 2 seconds and returning, before the data is recorded.
                            if (Instrument.Instrument7200.RotaryValveController.LoopValvePosition == LoopValvePositions.Off)
                            {
                            }
                            else
                            {
                                Instrument.Instrument7200.RotaryValveController.SetLoopValvePosition(LoopValvePositions.Off);
                                Thread.Sleep(2000);
                                return;
                            }

                            // This is reached only after the flush, the move to Seven, the
                            // equilibrate wait and the loop-off move have all completed.
                            Record1ccFlowRateData();
                        }

                    }



                }
                // Reached from the Finishing state, from the end of the loop path, or when the
                // volume is non-zero but below 1.
                StopTimer();
            }
        }

        //***************** private methods ********************
        //***************************************
        private void FlowEnding()
        {
            // Flow data is recorded before Clear resets the controller. The final valve DAC is
            // zeroed without being saved to Parameters.
            FlowController.StopFlowing();
            RecordFlowRateData(FlowTypes.CalibrationStandard);
            FlowController.Clear();

            Valves.ProportionalValveDAC = 0;

            StopFlow();
        }

        /// <summary>
        /// Record 1cc flow rate data
        /// </summary>
        private void Record1ccFlowRateData()
        {
            RecordFlowRateData(FlowTypes.CalibrationStandard);
            // The QAQC record reports the calibration-standard volume rounded to 2 places as both the volume and
            // its setpoint, and a flow rate of 0, because no flow was metered.
            double calAmount = Math.Round(SequenceItem.CalStdVolume, 2);
            // For example, a volume of 1.2345 is stored as 1.23 in both Volume and VolumeSetpoint.
            QAQCModel.Flow.FlowRate = 0.0;
            QAQCModel.Flow.FlowRateSetpoint = 0.0;
            QAQCModel.Flow.Volume = calAmount;
            QAQCModel.Flow.VolumeSetpoint = calAmount;
        }

        private bool IsEvacuatingReservoirNecessary()
        {
            // Evacuation is skipped only when the target is 250 or less and the reservoir reads 3
            // or less. For example, 200 at 2.5 skips, while 200 at 4, or 300 at 1, evacuates.
            if ((_TargetVolume <= 250) && PressureSensors.Reservoir.Value <= 3)
                return false;

            return true;
        }
    }
}
