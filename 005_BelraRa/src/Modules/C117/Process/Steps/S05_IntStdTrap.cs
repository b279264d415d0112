/*
 * Traps the internal standard by flowing a measured volume from the reservoir through the traps.
 * Each Tick sets valves, holds trap temperatures and samples reservoir pressure. It then advances
 * a state machine held in _CurrentOperation: wait for reservoir evacuation, stabilize for 6
 * seconds, set up the flow, flow under FlowController until the target volume, then end the flow
 * and stop the timer. FlowEnding stores the final proportional valve DAC in Parameters.IntStdDAC,
 * which a later FlowStarting may reuse as its starting DAC. Start must run first so the target
 * volume and overshoot count are set.
 */
using Belrador.Common.Extensions.Format;
using Belrador.IMS.Enums;
using BelraRa.Data.Enums;
using BelraRa.Infrastructure.Extensions;
using BelraRa.Infrastructure.Utils;
using BelraRa.Modules.C117.Process.Parameters;
using BelraRa.Models.Core.Base;
using System;

//Trap int std
namespace BelraRa.Modules.C117.Process.Steps
{
    sealed class S05_IntStdTrap : C117StepBase
    {
        enum CurrentOperation
        {
            Nothing, Preflush, Stablizing, FlowStarting, Flowing, FlowEnding, Finishing
        }

        CurrentOperation _CurrentOperation; //what the step is current doing which is set by the Operation method
        /// <summary>
        /// Time stabilization began; set when leaving the Nothing state.
        /// </summary>
        DateTime _DT;
        /// <summary>
        /// Keeps its value between runs on the same instance, starting at 0, and is compared
        /// against Parameters.IntStdDAC in FlowStarting.
        /// </summary>
        byte _StartingPVDac;
        double _TargetFlowRate;
        double _TargetVolume;
        /// <summary>
        /// Volume credited by pressure compensation; 0 unless compensation has run, and passed to
        /// FlowController either way.
        /// </summary>
        double _TotalVolumeOffset;
        /// <summary>
        /// Counts flowing ticks with a flow rate above 40; a drop in rate does not clear it, only
        /// Start and an overflow reset do.
        /// </summary>
        double _OverDACCount;

        public S05_IntStdTrap(CoreBase core, C117Parameters parameters)
            : base(core, parameters, "5")
        {
            GroupId = "5";
            Description = "Trap Int Std";
            TimeOutMinutes = 15;
        }

        protected override void UpdateCSVStepValues()
        {
            UpdateCSVItem("Duration", "Until target volume reached");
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
        /// On timeout the flow is ended first, which saves the last DAC, and then Finish closes the
        /// valves. The error includes end system and reservoir pressures plus the three voltage
        /// sensor readings.
        /// </summary>
        protected override void OnTimeOut()
        {
            base.OnTimeOut();

            FlowEnding();
            Finish();

            string preAndPostStepSensorValues = $"SSV: {VoltageSensors.Stream.Value} TV: {VoltageSensors.Trap.Value} LV: {VoltageSensors.Loop.Value}";

            SetError($"Int. Std. Timed Out. End Sys: {PressureSensors.System.Value.ToString("N2")}. End Res:{PressureSensors.Reservoir.Value.ToString("N2")}. {preAndPostStepSensorValues}");
        }

        protected override bool Start()
        {
            _TargetVolume = SequenceItem.IntStdVolume;
            _OverDACCount = 0;
            return base.Start();
        }

        protected override void Tick()
        {
            // A zero internal standard volume ends the step without flowing.
            if (SequenceItem.IntStdVolume == 0)
            {
                StopTimer();
                return;
            }

            EnableCarrierBypassValve();

            if (!SetValvesAndGetSuccess(EightPortValvePositions.Reservoir, Infrastructure.Enums.TrapValvePositions.M2M3, Infrastructure.Enums.LoopValvePositions.Inline))
                return;

            ControlAllTraps();   //always trap.
            // Reservoir pressure is sampled on every tick past valve setup, in every state, so
            // FlowController has readings before and during flow.
            FlowController.TakeReservoirPressureSamples(PressureSensors.Reservoir.Value);

            switch (_CurrentOperation)
            {
                case CurrentOperation.Nothing:
                    // Waits here while the reservoir is still evacuating; once that is done, the
                    // evac valve is closed and the stabilization clock starts.
                    if (IsEvacuatingReservoir(false)) return;
                    Valves.CtsEvacReservoir = false; //after evacuating is comlpeted make sure to turn off.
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
                    // For example a target of 30 flows at 20, while a target of 100 uses the
                    // method rate.
                    if (_TargetVolume < 40)
                        _TargetFlowRate = 20; //lower flow rate if target is a low volume so DAC isn't overshot
                    else
                        _TargetFlowRate = Method.IntStdTrappingFlowRate;
                    // Uses the DAC saved by the last FlowEnding when it is positive and above the
                    // current starting value, e.g. 85 against 0 gives 85; otherwise uses the
                    // configured starting DAC.
                    if (Parameters.IntStdDAC > 0 && Parameters.IntStdDAC > _StartingPVDac)
                        _StartingPVDac = Parameters.IntStdDAC;
                    else
                        _StartingPVDac = Parameters.Configuration.IntStdFlowPVStartingDAC;

                    if (Method.IsPresCompCalcEnabled)
                    {
                        // When compensation already covers the whole target volume, the controller
                        // is given the data for recording and the state jumps to FlowEnding
                        // without opening flow.
                        _TotalVolumeOffset = SVC.GetSVC(_TargetVolume, PressureSensors.System.Value, Parameters.InternalStandardPreflushPressure, Method.InstrumentVolume);

                        if (_TotalVolumeOffset >= _TargetVolume)
                        {
                            FlowController.SetData(_TargetFlowRate, _TargetVolume, _StartingPVDac, _TotalVolumeOffset, PressureSensors.Reservoir.Value, PressureSensors.System.Value);
                            _CurrentOperation = CurrentOperation.FlowEnding;
                            break;
                        }
                    }

                    //TargetFlowRate, PreFlowPrimaryPressure, PreFlowVolume / TotalVolumeOffset
                    StartFlow();
                    SetStatus("Flow starting");
                    // The last argument is 10 here and 5 in the cal std step.
                    FlowController.StartFlowing(_TargetFlowRate, _TargetVolume, _StartingPVDac, _TotalVolumeOffset, PressureSensors.Reservoir.Value, PressureSensors.System.Value, 10);
                    _CurrentOperation = CurrentOperation.Flowing;
                    break;
                case CurrentOperation.Flowing:
                    //prevent target from being overshot by resetting the total volume offset if an overshoot occurs. 
                    //This operation will only occur at the very beginning, the first few samples of flowing.
                    if (FlowController.FlowRate > 40)
                    {
                        // The reset happens on the fourth tick above 40: ticks one to three raise
                        // the count to 3, and the next such tick finds it above 2.
                        if (_OverDACCount > 2)
                        {
                            StopFlow();
                            SetStatus($"Int. Std. Overflowing. Resetting flow {FlowController.VolumeStatus}");
                            // Flow is stopped around the reset and restarted, and the count is
                            // cleared, so three more over-rate ticks pass before another reset.
                            FlowController.ResetFlow(60);
                            StartFlow();
                            _OverDACCount = 0;
                        }
                        else
                            _OverDACCount++;
                    }

                    // While below target the valve DAC follows FlowController each tick; reaching
                    // the target moves to FlowEnding, which runs on the next tick.
                    if (FlowController.Volume < _TargetVolume)
                    {
                        Valves.ProportionalValveDAC = FlowController.GetProportionalValveDAC();
                        SetStatus($"Int. Std. Flowing {FlowController.VolumeStatus}");
                        break;
                    }
                    _CurrentOperation = CurrentOperation.FlowEnding;
                    break;
                case CurrentOperation.FlowEnding:
                    SetStatus("Int. Std. Finished Flowing");
                    FlowEnding();
                    _CurrentOperation = CurrentOperation.Finishing;
                    break;
                case CurrentOperation.Finishing:
                    StopTimer();
                    break;
            }
        }

        /// <summary>
        /// Ends a flow in this order: stop the controller, record its flow data, clear it, save the
        /// current valve DAC to Parameters.IntStdDAC, then close the valve. The DAC must be read
        /// before it is set to 0, or the saved starting value would be lost.
        /// </summary>
        void FlowEnding()
        {
            FlowController.StopFlowing();

            RecordFlowRateData(FlowTypes.InternalStandard);
            FlowController.Clear();

            Parameters.IntStdDAC = Valves.ProportionalValveDAC;
            Valves.ProportionalValveDAC = 0;
            StopFlow();
        }

        /// <summary>
        /// Every trap override uses the method's trapping temperature with the same trailing
        /// arguments; the C2 trap passes 65 where the others pass 25.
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
            ControlC2FTrap(Method.C2FTrappingTemperature, 25, 3, -1);
        }

        protected override void ControlWaterTrap()
        {
            ControlWaterTrap(Method.WaterTrapTrappingTemperature, 25, 3, -1);
        }
    }
}
