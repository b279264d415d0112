/*
 * Traps the calibration standard. Like the internal standard step, it runs a state machine through
 * reservoir evacuation, 6 second stabilization, flow setup, controlled flowing to the target
 * volume and flow ending. The base timeout is disabled, and Tick instead checks elapsed minutes
 * against _SampleTimeOut. On that limit it ends the flow early with an error when at least half
 * the volume has passed, or flags a timeout otherwise. Start resets the rotary valve controller
 * and takes the target volume from the sequence item. Pressure compensation uses the preflush
 * pressure recorded by the cal std flush step.
 */
using Belrador.Common.Extensions.Format;
using Belrador.IMS.Enums;
using BelraRa.Data.Enums;
using BelraRa.Infrastructure.Extensions;
using BelraRa.Infrastructure.Utils;
using BelraRa.Modules.C117.Process.Parameters;
using BelraRa.Models.Core.Base;
using System;
using System.Diagnostics;

//Trap Cal Std
namespace BelraRa.Modules.C117.Process.Steps
{
    sealed class S07_CalStdTrap : C117StepBase
    {
        enum CurrentOperation
        {
            Nothing, Preflush, Stablizing, FlowStarting, Flowing, FlowEnding, Finishing
        }

        CurrentOperation _CurrentOperation; //what the step is current doing which is set by the Operation method
        DateTime _DT;
        byte _StartingPVDac;
        double _TargetFlowRate;
        double _TargetVolume;
        double _TotalVolumeOffset;
        /// <summary>
        /// Starts at 20 but the constructor sets it to 300; Tick compares it with
        /// Elapsed.TotalMinutes.
        /// </summary>
        readonly int _SampleTimeOut = 20;  //minutes
        Stopwatch _LoopFlushStopwatch = new Stopwatch();
        Stopwatch _EquilibrateStopwatch = new Stopwatch();
        public S07_CalStdTrap(CoreBase core, C117Parameters parameters)
            : base(core, parameters, "7")
        {
            GroupId = "7";
            Description = "Trap Cal Std";
            // The base timeout is switched off here; Tick applies its own limit through
            // _SampleTimeOut.
            IsTimeOutEnabled = false;
            _SampleTimeOut = 300;
        }

        protected override void UpdateCSVStepValues()
        {
            UpdateCSVItem("Duration", "Until target volume reached");
            UpdateCSV_IMSValvePositions(EightPortValvePositions.AirStandardOrHighCalStdBleed, Infrastructure.Enums.TrapValvePositions.M2M3, Infrastructure.Enums.LoopValvePositions.Inline);
            UpdateCSVItem("CtsEvacControlValve", ConvertTrueFalseToOnOff(false));
            UpdateCSVItem("CtsEvacReservoir", "ctrl");
            UpdateCSVItem("CtsResIsoValve", "ctrl");
        }

        protected override bool Finish()
        {
            RecordEndOfStepData();
            TurnOffAllValves();
            EnableCarrierBypassValve();
            return base.Finish();
        }

        /// <summary>
        /// Ends the flow before Finish closes the valves, then reports end pressures and voltage
        /// sensor readings; unlike the internal standard step, FlowEnding here does not save the
        /// DAC.
        /// </summary>
        protected override void OnTimeOut()
        {
            base.OnTimeOut();

            FlowEnding();
            Finish();

            string preAndPostStepSensorValues = $"SSV: {VoltageSensors.Stream.Value} TV: {VoltageSensors.Trap.Value} LV: {VoltageSensors.Loop.Value}";

            SetError($"Cal. Std. Timed Out. End Sys: {PressureSensors.System.Value.ToString("N2")}. End Res:{PressureSensors.Reservoir.Value.ToString("N2")}. {preAndPostStepSensorValues}");
        }

        protected override bool Start()
        {
            // Resets the rotary valve controller before the base start runs.
            Instrument.Instrument7200.RotaryValveController.Reset();

            _TargetVolume = SequenceItem.CalStdVolume;

            return base.Start();
        }

        protected override void Tick()
        {
            // A zero cal std volume ends the step without flowing.
            if (SequenceItem.CalStdVolume == 0)
            {
                StopTimer();
                return;
            }

            EnableCarrierBypassValve();


            if (!SetValvesAndGetSuccess(EightPortValvePositions.AirStandardOrHighCalStdBleed, Infrastructure.Enums.TrapValvePositions.M2M3, Infrastructure.Enums.LoopValvePositions.Inline))
                return;

            ControlAllTraps();

            // The limit is checked before any state handling, so it applies in every state,
            // including evacuation and stabilization.
            if (Elapsed.TotalMinutes > _SampleTimeOut)
            {
                // For example 120 of a 200 setpoint is 0.6, so the flow is ended and the step
                // finishes with an error passed false as its second argument; 80 of 200 is 0.4 and
                // falls to the timeout branch.
                bool isTargetInRange = FlowController.Volume / FlowController.VolumeSetpoint >= 0.50; //if 50% of the target volume is reached than just continue on.
                if (isTargetInRange)
                {
                    SetError("Cal. Std. Timed Out. Continuing on", false);
                    // The step ends on this tick after ending the flow.
                    FlowEnding();
                    StopTimer();
                    return;
                }
                else
                {
                    string preAndPostStepSensorValues = $"SSV: {VoltageSensors.Stream.Value} TV: {VoltageSensors.Trap.Value} LV: {VoltageSensors.Loop.Value}";
                    SetError($"Cal. Std. Time Out. Ending System Psia: {PressureSensors.System.Value.ToString()}. Ending Reservoir Psia:{PressureSensors.Reservoir.Value.ToString()}. {preAndPostStepSensorValues}");
                    // In this branch the flow is not ended in Tick; the step only sets IsTimedOut
                    // and returns.
                    IsTimedOut = true;
                    return;
                }
            }

            // Reached only while under the time limit; reservoir pressure is sampled every tick in
            // every state.
            FlowController.TakeReservoirPressureSamples(PressureSensors.Reservoir.Value);  /// constantly checking pressures

            switch (_CurrentOperation)
            {
                case CurrentOperation.Nothing:
                    // Evacuation is waited for only when IsEvacuatingReservoirNecessary says so;
                    // either way the evac valve is closed before stabilization.
                    if (IsEvacuatingReservoirNecessary())
                        if (IsEvacuatingReservoir(false)) return; //// checks if reservor is currently evacuating
                    Valves.CtsEvacReservoir = false; ////after evacuating is comlpeted make sure to turn off.
                    _DT = DateTime.Now;
                    _CurrentOperation = CurrentOperation.Stablizing;
                    break;
                case CurrentOperation.Stablizing:
                    if (DateTime.Now.Subtract(_DT).TotalSeconds < 6)
                    {
                        SetStatus("Stabilizing");
                        return;
                    }
                    _CurrentOperation = CurrentOperation.FlowStarting;
                    break;
                case CurrentOperation.FlowStarting:
                    _TargetFlowRate = Method.CalStdTrappingFlowRate;
                    // The method rate is clamped between 5 and 30, so 40 becomes 30 and 2 becomes
                    // 5.
                    if (_TargetFlowRate > 30)
                        _TargetFlowRate = 30;
                    else if (_TargetFlowRate < 5)
                        _TargetFlowRate = 5;
                    // Unlike the internal standard step, the starting DAC always comes from
                    // configuration.
                    _StartingPVDac = Parameters.Configuration.CalStdFlowPVStartingDAC;
                    if (Method.IsPresCompCalcEnabled)
                    {
                        // Uses the pressure the cal std flush step stored; when the computed
                        // offset already meets the target, no flow is started and the state goes
                        // straight to FlowEnding.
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
                    // The last argument is 5 here against 10 in the internal standard step.
                    FlowController.StartFlowing(_TargetFlowRate, _TargetVolume, _StartingPVDac, _TotalVolumeOffset, PressureSensors.Reservoir.Value, PressureSensors.System.Value, 5);
                    _CurrentOperation = CurrentOperation.Flowing;
                    break;
                case CurrentOperation.Flowing:
                    // There is no overshoot reset here; the DAC simply follows FlowController
                    // until the volume reaches the target, and FlowEnding runs on the next tick.
                    if (FlowController.Volume < _TargetVolume)
                    {
                        Valves.ProportionalValveDAC = FlowController.GetProportionalValveDAC();
                        SetStatus($"Cal. Std. Flowing {FlowController.VolumeStatus}");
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
            ControlC2FTrap(Method.C2FTrappingTemperature, 25, 3, -1);
        }

        protected override void ControlWaterTrap()
        {
            ControlWaterTrap(Method.WaterTrapTrappingTemperature, 25, 3, -1);
        }

        /// <summary>
        /// Stops and records the flow, clears the controller for the next flow, then closes the
        /// proportional valve; the DAC is not stored back to Parameters.
        /// </summary>
        void FlowEnding()
        {
            FlowController.StopFlowing();

            RecordFlowRateData(FlowTypes.CalibrationStandard);
            FlowController.Clear();   //prepares for the next flow set

            Valves.ProportionalValveDAC = 0;
            StopFlow();
        }

        /// <summary>
        /// Evacuation is skipped only when the target is at most 250 and reservoir pressure at most
        /// 3; a target of 200 at 2.5 skips it, while 300 at any pressure or 200 at 4 requires it.
        /// </summary>
        bool IsEvacuatingReservoirNecessary()
        {
            if (_TargetVolume <= 250 && PressureSensors.Reservoir.Value <= 3)
                return false;
            else
                return true;
        }
    }
}
