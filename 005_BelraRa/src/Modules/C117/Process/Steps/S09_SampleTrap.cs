/*
 * Runs the sample-trapping step. Start moves to the sample position, which is skipped when the
 * sequence item's sample volume is zero. Each Tick then holds the stream, trap and loop valves,
 * controls the traps and advances a state machine: it evacuates the reservoir if needed, waits six
 * seconds, starts the flow controller and meters sample until the target volume is reached. In
 * pulse-evac mode the flow can be stopped for a reservoir re-evacuation and restarted, up to the
 * method's attempt limit. Tick checks its own 300-minute limit and either ends the flow with a
 * warning or raises a fatal time-out. Finish closes the valves and, for a heated 7650 sample,
 * removes it from the oven.
 */
using System;
using Belrador.Common.Extensions;
using Belrador.IMS.Enums;
using Belrador.SL2.Models.Base;
using BelraRa.Infrastructure.Enums;
using BelraRa.Infrastructure.Extensions;
using BelraRa.Infrastructure.Utils;
using BelraRa.Models.Core.Base;
using BelraRa.Modules.C117.Process.Parameters;

namespace BelraRa.Modules.C117.Process.Steps
{
    internal sealed class S09_SampleTrap : C117StepBase
    {
        #region Enumerations

        /// <summary>
        /// States of the Tick state machine: Nothing, Stablizing, FlowStarting, Flowing, FlowEnding
        /// and Finishing run in that order, FlowStarting may jump straight to FlowEnding, and
        /// ReEvac returns to Stablizing or goes on to FlowEnding.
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

        #endregion

        #region Fields

        private System.Diagnostics.Stopwatch _LoopFlushStopwatch = new System.Diagnostics.Stopwatch();
        private System.Diagnostics.Stopwatch _EquilibrateStopwatch = new System.Diagnostics.Stopwatch();
        private System.Diagnostics.Stopwatch _RaiseGripperStopwatch = new System.Diagnostics.Stopwatch();
        /// <summary>
        /// Cleared once a time-out has been handled by continuing, so the 300-minute check and its
        /// error message run only once.
        /// </summary>
        private bool _CheckForTimeOut = true;

        /// <summary>
        /// Starts at Nothing by default and is set only inside Tick.
        /// </summary>
        private CurrentOperation _CurrentOperation;
        /// <summary>
        /// Time stamp the Stablizing state measures its six-second wait from; set on leaving
        /// Nothing and again after each re-evacuation.
        /// </summary>
        private DateTime _DT;
        /// <summary>
        /// Number of pulse-evac re-evacuations done; a nonzero count skips the pressure-compensated
        /// volume prediction, and the count is compared with the method's attempt limit.
        /// </summary>
        private int _EvacCount;
        /// <summary>
        /// Limit in minutes, compared with Elapsed.TotalMinutes in Tick.
        /// </summary>
        private readonly int _SampleTimeOut;
        /// <summary>
        /// Starting proportional-valve DAC handed to the flow controller; taken from configuration
        /// and raised after a pulse-evac run.
        /// </summary>
        private byte _StartingPVDac;
        private double _TargetFlowRate;
        private double _TargetVolume;
        


        private bool _IsPositionChecked;

        #endregion

        #region Initialization

        /// <summary>
        /// Step "9"; the base time-out flag is turned off here, while Tick applies its own
        /// 300-minute limit and handling.
        /// </summary>
        public S09_SampleTrap(CoreBase core,C117Parameters parameters) : base(core,parameters,"9")
        {
            Description = "Trap Sample";

            IsTimeOutEnabled = false;

           
            _SampleTimeOut = 300;
        }

        #endregion

        #region Logic

        /// <summary>
        /// Records the step's valve states for the CSV: stream MFCM5, traps M2M3, loop inline and
        /// evac control valve off, with reservoir isolation and evac reservoir written as "ctrl"
        /// rather than a fixed state.
        /// </summary>
        protected override void UpdateCSVStepValues()
        {
            UpdateCSVItem("Duration", "Until target volume reached");



            
            UpdateCSV_IMSValvePositions(EightPortValvePositions.MFCM5, TrapValvePositions.M2M3,LoopValvePositions.Inline);
            UpdateCSVItem("CtsEvacControlValve", ConvertTrueFalseToOnOff(false));
            UpdateCSVItem("CtsResIsoValve", "ctrl");
            UpdateCSVItem("CtsEvacReservoir", "ctrl");

            
        }


        /// <summary>
        /// Calls the base Finish first and keeps its result, then records end-of-step data, turns
        /// the valves off and re-enables the carrier bypass. For a heated 7650 sample the robot is
        /// asked to take the sample out of the oven; IsSampleInOven is cleared only when that call
        /// returns true, and an exception becomes a fatal error with false returned instead of the
        /// base result.
        /// </summary>
        protected override bool Finish()
        {

            var success = base.Finish();

            RecordEndOfStepData();

            TurnOffAllValves(false, true, true);
            EnableCarrierBypassValve();


            if (GetIs7650Sample())
            {
                if (Method.IsSampleHeated)
                {
                    SetStatus("Removing Sample from Oven");
                    try
                    {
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

        /// <summary>
        /// Ends the flow and records its data before Finish, then reports a fatal error with the
        /// final system and reservoir pressures and the three voltage readings.
        /// </summary>
        protected override void OnTimeOut()
        {
            base.OnTimeOut();
            
            
            FlowEnding();
            Finish();
            var temp = $"SSV: {VoltageSensors.Stream.Value} TV: {VoltageSensors.Trap.Value} LV: {VoltageSensors.Loop.Value}";
            SetError($"Sample Timed Out. End Sys: {PressureSensors.System.Value.ToString("N2")}. End Res:{PressureSensors.Reservoir.Value.ToString("N2")}. {temp}", true);
        }

        /// <summary>
        /// With a zero sample volume the step skips positioning and Tick stops the timer at once;
        /// otherwise the target volume is latched and base.Start runs only if the move to the
        /// sample position succeeded.
        /// </summary>
        protected override bool Start()
        {
            if (SequenceItem.SampleVolume == 0)
                return base.Start();

            _TargetVolume = SequenceItem.SampleVolume;

            var success = GotoSamplePosition(Method.IsSampleHeated);
            if (success)
                return base.Start();

            return success;
        }

        protected override void Tick()
        {

            // Zero sample volume means nothing to trap, so the step ends on its first tick.
            if (SequenceItem.SampleVolume == 0)
            {
                StopTimer();
                return;
            }


            EnableCarrierBypassValve();

            // Valves are re-asserted every tick; while they are not yet in position the tick does
            // nothing more.
            if (!SetValvesAndGetSuccess(GetStreamSelectPosition(), TrapValvePositions.M2M3,LoopValvePositions.Inline))
                return;
            // The position is validated once per step; the flag is set before the check, so an
            // invalid position stops only this tick's work and is not checked again.
            if (!_IsPositionChecked)
            {
                _IsPositionChecked = true;
                if (!IsPositionValid(Method.IsSampleHeated))
                    return;
            }

            ControlAllTraps();


            if (_CheckForTimeOut)
            {
                if (Elapsed.TotalMinutes > _SampleTimeOut)
                {
                    // Half the volume setpoint counts as enough: 150 of a 300 setpoint gives 0.5,
                    // so the flow is ended with a non-fatal warning as if the target were reached.
                    if (FlowController.TotalVolume / FlowController.VolumeSetpoint >= 0.5)
                    {
                        SetError("Sample Volume Timed Out. Continuing on", false);
                        if (_CurrentOperation == CurrentOperation.Flowing) _CurrentOperation = CurrentOperation.FlowEnding;
                        _CheckForTimeOut = false;


                    }
                    else if (Configuration.IsContinueOnErrorEnabled && GetIsSampleWithinRange())
                    {
                        // Below half, but continue-on-error is enabled and the volume is still at
                        // or above the configured minimum percentage, so the step warns and ends
                        // the flow.
                        var temp =
                            $"SSV: {VoltageSensors.Stream.Value} TV: {VoltageSensors.Trap.Value} LV: {VoltageSensors.Loop.Value}";
                        SetError(string.Format(
                            "C.O.E. Sampling Timed Out. Continuing on",
                            PressureSensors.System.Value.ToString("N2"), PressureSensors.Reservoir.Value.ToString("N2"),
                            temp), false);
                        if (_CurrentOperation == CurrentOperation.Flowing) _CurrentOperation = CurrentOperation.FlowEnding;
                        _CheckForTimeOut = false;
                    }
                    else

                    if (Configuration.IsContinueOnErrorEnabled && !GetIsSampleWithinRange())
                    {
                        // Continue-on-error is on but the volume is under the minimum percentage,
                        // so a non-fatal error is logged and the sample is marked as errored.
                        var temp =
                            $"SSV: {VoltageSensors.Stream.Value} TV: {VoltageSensors.Trap.Value} LV: {VoltageSensors.Loop.Value}";
                        SetError(
                            $"C.O.E. Sampling Timed Out. Ending System Psia: {PressureSensors.System.Value.ToString("N2")}. Ending Reservoir Psia:{PressureSensors.Reservoir.Value.ToString("N2")}. {temp}",
                            false);
                        Parameters.IsSampleErrored = true;
                        // Cleared so the error is raised once and the step can finish.
                        if (_CurrentOperation == CurrentOperation.Flowing) _CurrentOperation = CurrentOperation.FlowEnding;
                        _CheckForTimeOut = false;
                        return;
                    }
                    else
                    {
                        // Neither enough volume nor continue-on-error: a fatal error is raised,
                        // IsTimedOut is set and the state machine is not run on this tick.
                        var temp =
                            $"SSV: {VoltageSensors.Stream.Value} TV: {VoltageSensors.Trap.Value} LV: {VoltageSensors.Loop.Value}";
                        SetError(
                            $"Sampling Time Out. Ending System Psia: {PressureSensors.System.Value.ToString("N2")}. Ending Reservoir Psia:{PressureSensors.Reservoir.Value.ToString("N2")}. {temp}",
                            true);
                        IsTimedOut = true;



                        return;
                    }
                }



            }
            // Reservoir pressure is sampled on every tick that passes the checks above, whatever
            // the state.
            FlowController.TakeReservoirPressureSamples(PressureSensors.Reservoir.Value);

            double predictedVolume;

            switch (_CurrentOperation)
            {
                case CurrentOperation.Nothing:
                    // Evacuation is skipped only for small targets into a nearly empty reservoir;
                    // while IsEvacuatingReservoir reports it is still working, the tick returns
                    // and the state stays at Nothing.
                    if (IsEvacuatingReservoirNecessary())
                        if (IsEvacuatingReservoir(false))
                            return;

                    Valves.CtsEvacReservoir = false;

                    _DT = DateTime.Now;
                    _CurrentOperation = CurrentOperation.Stablizing;

                    break;


                case CurrentOperation.Stablizing:
                    if (DateTime.Now.Subtract(_DT).TotalSeconds <  6.0)
                    {
                        SetStatus("Stabilizing");
                        break;
                    }

                    _CurrentOperation = CurrentOperation.FlowStarting;
                    break;

                case CurrentOperation.FlowStarting:
                    // The flow rate is clamped to 5 to 30: a method rate of 40 becomes 30 and a
                    // rate of 2 becomes 5.
                    _TargetFlowRate = Method.SampleTrappingFlowRate;
                    if(_TargetFlowRate > 30) _TargetFlowRate = 30;
                    else if (_TargetFlowRate < 5) _TargetFlowRate = 5;
                    _StartingPVDac = Parameters.Configuration.SampleFlowPVStartingDAC;
                    
                    predictedVolume = 0;
                    // The pressure-compensated prediction is used only before any re-evacuation.
                    // If the predicted volume already meets the target, the controller is given
                    // the data without starting flow and the step goes straight to FlowEnding, so
                    // the flow data is still recorded.
                    if (Method.IsPresCompCalcEnabled && _EvacCount == 0)
                    {
                        predictedVolume = SVC.GetSVC(_TargetVolume,PressureSensors.System.Value, Parameters.SamplePreflushPressure,
                            Method.InstrumentVolume);
                        if (predictedVolume >= _TargetVolume)
                        {
                            FlowController.SetData(_TargetFlowRate, _TargetVolume, _StartingPVDac, predictedVolume,
                                PressureSensors.Reservoir.Value,
                                PressureSensors.System.Value);
                            _CurrentOperation = CurrentOperation.FlowEnding;
                            break;
                        }
                    }

                    // After a pulse-evac restart the valve starts 20 counts below the last final
                    // DAC when that is higher: FinalDAC 120 with a start of 80 gives 100, limited
                    // to a byte.
                    if (IsPulseVac() && FlowController.ExtendedVolume > 0 && FlowController.FinalDAC - 20 > _StartingPVDac)
                    {
                        _StartingPVDac =
                            Belrador.Common.Functions.Formats.Numerics.Bytes.LimitToByte((FlowController.FinalDAC - 20));
                    }





                    // Real-time extraction timing starts here and is closed in FlowEnding.
                    if (Parameters.Configuration.IsRealTimeEnabled)
                        Parameters.RTEvacController.SetExtractStartTime(DateTime.Now,
                            PressureSensors.System.Value);


                    StartFlow();
                    SetStatus("Flow starting");
                    // predictedVolume is 0 here unless the prediction ran and came out below the
                    // target.
                    FlowController.StartFlowing(_TargetFlowRate, _TargetVolume, _StartingPVDac, predictedVolume,
                        PressureSensors.Reservoir.Value,
                        PressureSensors.System.Value, 5);


                    _CurrentOperation = CurrentOperation.Flowing;
                    break;
                case CurrentOperation.Flowing:
                    // In pulse-evac mode TotalVolume is compared with the target, and the selected
                    // mode's criteria can stop flow for a re-evacuation; otherwise the DAC is
                    // refreshed from the controller.
                    if (IsPulseVac() & FlowController.TotalVolume  < _TargetVolume)
                    {
                        if (Method.PulseEvacType.IsMode1())
                        {
                            if (IsPulseEvac1Criteria())
                            {
                                FlowController.StopFlowing();
                                _CurrentOperation = CurrentOperation.ReEvac;
                                break;
                            }
                        }
                        else if (Method.PulseEvacType.IsMode2())
                        {
                            if (IsPulseEvac2Criteria())
                            {
                                FlowController.StopFlowing();
                                _CurrentOperation = CurrentOperation.ReEvac;
                                break;
                            }
                        }

                       
                        Valves.ProportionalValveDAC = FlowController.GetProportionalValveDAC();
                        SetStatus("Sample Flowing");



                        break;
                    }



                    // Without pulse-evac the controller's Volume decides; reaching the target in
                    // either mode falls through to FlowEnding.
                    if (!IsPulseVac()  && FlowController.Volume < _TargetVolume)
                    {
                        

                        Valves.ProportionalValveDAC = FlowController.GetProportionalValveDAC();
                        SetStatus("Sample Flowing");
                        break;
                    }

                    _CurrentOperation = CurrentOperation.FlowEnding;
                    break;


                case CurrentOperation.FlowEnding:
                    SetStatus("Finished Flowing");
                    
                    // FlowEnding runs once here, and Finishing stops the timer on the next tick.
                    FlowEnding();
                    

                    _CurrentOperation = CurrentOperation.Finishing;
                    break;



                // Flow stops and the reservoir is evacuated over as many ticks as needed before
                // the count is raised; the water trap fan is then turned off and _DT reset, so
                // Stablizing waits six seconds again.
                case CurrentOperation.ReEvac:
                    StopFlow();
                    if (IsEvacuatingReservoir(false))
                        return;
                    Fans.WaterTrapFan = false;
                    _DT = DateTime.Now;
                    _EvacCount++;

                    // After more than PulseEvacAttempts re-evacs the step goes to FlowEnding,
                    // which records the trapping flow data and clears the controller.
                    if (_EvacCount > Method.PulseEvacAttempts )
                    {
                        _CurrentOperation = CurrentOperation.FlowEnding;
                    }
                    else
                    {
                        _CurrentOperation = CurrentOperation.Stablizing;
                    }
                    break;

                case CurrentOperation.Finishing:
                    Valves.ProportionalValveDAC = 0;
                    StopTimer();
                    break;
            }
        }

        /// <summary>
        /// Each trap is held at the method's trapping temperature during sampling.
        /// </summary>
        protected override void ControlTrap1()
        {
            ControlHeater1(Method.Trap1TrappingTemperature, 25);
        }

        protected override void ControlTrap2()
        {
            ControlHeater2(Method.Trap2TrappingTemperature, 25);
        }

        protected override void ControlC2Trap()
        {
            ControlC2Trap(Method.C2TrappingTemperature, 65);
        }

        protected override void ControlC2FTrap()
        {
            ControlC2FTrap(Method.C2FTrappingTemperature, 25);
        }

        protected override void ControlWaterTrap()
        {
            ControlWaterTrap(Method.WaterTrapTrappingTemperature, 25);
        }

        #endregion


        #region Helpers


        /// <summary>
        /// The controller is stopped and its flow-rate data recorded before Clear, so the data
        /// comes from this run; the proportional valve is then zeroed and the flow stopped.
        /// </summary>
        private void FlowEnding()
        {
            if (Parameters.Configuration.IsRealTimeEnabled)
                Parameters.RTEvacController.SetExtractStopTime(DateTime.Now);

            FlowController.StopFlowing();
            RecordFlowRateData(Data.Enums.FlowTypes.Sample);
            FlowController.Clear();
            Valves.ProportionalValveDAC = 0;
            StopFlow();
        }

        /// <summary>
        /// Evacuation is skipped only when the target is at most 250 and the reservoir at most 3.0:
        /// 200 at 2.5 skips it, while 300 at 1.0 or 200 at 4.0 evacuates.
        /// </summary>
        private bool IsEvacuatingReservoirNecessary()
        {
            if (_TargetVolume <= 250 && PressureSensors.Reservoir.Value <= 3.0) return false;

            return true;
        }

        /// <summary>
        /// Mode 1 stops flow when reservoir pressure reaches the cut-off or comes within
        /// PulseEvacReservoirDiff of system pressure: system 14.0 and reservoir 13.8 with a diff of
        /// 0.5 differ by 0.2, so it returns true.
        /// </summary>
        private bool IsPulseEvac1Criteria()
        {


            if (PressureSensors.Reservoir.Value >= Method.PulseEvacReservoirCutOff ||
                Math.Abs(PressureSensors.System.Value - PressureSensors.Reservoir.Value) <= Method.PulseEvacReservoirDiff)
            {
                return true;
            }

            return false;


        }


        /// <summary>
        /// Mode 2 stops flow once the current flow volume passes the cut-off, but only while fewer
        /// than PulseEvacAttempts re-evacuations have been made.
        /// </summary>
        private bool IsPulseEvac2Criteria()
        {
            if (FlowController.Volume > Method.PulseEvacVolumeCutOff && _EvacCount < Method.PulseEvacAttempts)
            {
                return true;
            }

            return false;
        }

        private bool IsPulseVac()
        {
            if (Method.PulseEvacType.IsEnabled()) return true;
            return false;
        }

        /// <summary>
        /// Percentage of the sample volume trapped, rounded to whole percent: 180 of 250 is 0.72,
        /// so 72, which is compared with the configured minimum.
        /// </summary>
        private bool GetIsSampleWithinRange()
        {

            var ratio = Math.Round(FlowController.TotalVolume / SequenceItem.SampleVolume, 2) * 100;
            if (ratio < Configuration.AcceptableMinSampleVolumePercentage) return false;
            return true;


        }
        #endregion
    }
}
