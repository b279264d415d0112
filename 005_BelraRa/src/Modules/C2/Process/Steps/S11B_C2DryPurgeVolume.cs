/*
 * Runs the C2 purge as a timer-driven state machine. On every tick it sets the flush valve
 * position, carrier, M1 bulkhead preheat and all trap heaters, and samples reservoir pressure,
 * then advances one stage. The stages are optional reservoir evacuation, a 6 second settle, then a
 * metered flow of the method's purge volume at rate 40; the flow then stops and the timer is
 * stopped. Start fixes the target volume that Tick and IsEvacuatingReservoirNecessary read, and
 * Finish or OnTimeOut close the step out. A purge volume of 0 in the method stops the step on its
 * first tick without flowing.
 */
using Belrador.Common;
using Belrador.IMS.Enums;
using BelraRa.Infrastructure.Enums;
using BelraRa.Models.Core.Base;
using BelraRa.Modules.C2.Process.Parameters;
using BelraRa.Modules.C2.Process.Steps._Helper;
using System;

namespace BelraRa.Modules.C2.Process.Steps
{
    internal sealed class S11B_C2DryPurgeVolume : C2StepBase
    {
        private enum CurrentOperation { Nothing, Preflush, Stablizing, FlowStarting, Flowing, FlowEnding, Finishing }
        
        /// <summary>
        /// Stage reached by Tick, starting at Nothing; each tick moves at most one stage, so every
        /// transition costs one timer tick.
        /// </summary>
        private CurrentOperation _CurrentOperation;
        /// <summary>
        /// Time the settle began; set on leaving Nothing and compared against 6 seconds.
        /// </summary>
        private DateTime _DT;
        private byte _StartingPVDac;
        private double _TargetFlowRate;
        private double _TargetVolume;
        private double _TotalVolumeOffset;

        public S11B_C2DryPurgeVolume(CoreBase core, C2Parameters parameters) : base(core, parameters, "11")
        {
            UniqueId = "11B";
            Description = "C2 Purge volume";
        }

        protected override void UpdateCSVStepValues()
        {
            UpdateCSVItem("Duration", "Until target volume reached");
            UpdateCSV_IMSValvePositions(EightPortValvePositions.A, TrapValvePositions.M2M3, LoopValvePositions.Inline);
            UpdateCSVItem("CtsEvacControlValve", ConvertTrueFalseToOnOff(false));
            UpdateCSVItem("CtsEvacReservoir", ConvertTrueFalseToOnOff(false));
            UpdateCSVItem("M1DesorbIn", ConvertTrueFalseToOnOff(true));
            UpdateCSVItem("CtsResIsoValve", "ctrl");
            UpdateCSVItem("CtsPumpIsoValve", "ctrl");
            UpdateCSVItem("M1BulkHead", $"{_C2Info.M1.BulkHead.PreheatTemperatureName}");
            UpdateCSVItem("C2Trap", $"{_C2Info.C2.Purging.TemperatureName}");
        }

        /// <summary>
        /// End-of-step data is recorded before TurnOffAllValves, so it is taken with the valves
        /// still as Tick left them.
        /// </summary>
        protected override bool Finish()
        {
            RecordEndOfStepData();
            TurnOffAllValves(false, true);
            return base.Finish();
        }
        protected override void ControlTrap1()
        {
            ControlHeater1(Method.Trap1TrappingTemperature, 25, 3);
        }
        protected override void ControlTrap2()
        {
            ControlHeater2(Method.Trap2TrappingTemperature, 25, 3);
        }
        /// <summary>
        /// The C2 trap is held at the purging temperature and gets 255 where the trapping steps
        /// pass 65; the other traps keep trapping temperatures.
        /// </summary>
        protected override void ControlC2Trap()
        {
            ControlC2Trap(Method.C2PurgingTemperature, 255, 3);
        }
        protected override void ControlC2FTrap()
        {
            ControlC2F(Method.C2FTrappingTemperature, 25, 3);
        }
        protected override void ControlWaterTrap()
        {
            ControlWaterTrap(Method.WaterTrapTrappingTemperature, 25, 3);
        }
        /// <summary>
        /// Flow is stopped and M1DesorbIn closed before Finish, so the pressures and voltages in
        /// the error are read after the valves were turned off.
        /// </summary>
        protected override void OnTimeOut()
        {
            base.OnTimeOut();
            FlowEnding();
            Valves.M1DesorbIn = false;
            Finish();
            var p = $"SSV: {VoltageSensors.Stream.Value} TV: {VoltageSensors.Trap.Value} LV: {VoltageSensors.Loop.Value}";
            SetError($"C2 Purge Timed Out. End Sys: {PressureSensors.System.Value.ToString(_2DecimalPlaces)}. End Res:{PressureSensors.Reservoir.Value.ToString(_2DecimalPlaces)}. {p}");
        }
        protected override bool Start()
        {
            _TargetVolume = Method.C2PurgeVolume;
            return base.Start();
        }

        protected override void Tick()
        {
            if (Method.C2PurgeVolume == 0)
            {
                StopTimer();
                return;
            }
            // Until the valves report the flush position, nothing else runs this tick and the step
            // retries on the next one.
            if (!SetFlushPosition()) return;
            Valves.C2FCarrier = true;
            Instrument.Instrument7200.TemperatureZones.M1BulkHead.Controller.SetSetpoint(Method.BulkHead1PreheatTemperature);
            Instrument.Instrument7200.TemperatureZones.M1BulkHead.Controller.SetHeaterMax(255);
            ControlAllTraps();
            FlowController.TakeReservoirPressureSamples(PressureSensors.Reservoir.Value);
            switch (_CurrentOperation)
            {
                case CurrentOperation.Nothing:
                    // A true IsEvacuatingReservoir result keeps the step in Nothing for another
                    // tick; once it is false, or evacuation is not needed, the evacuation valve
                    // closes and the settle clock starts.
                    if (IsEvacuatingReservoirNecessary())
                        if (IsEvacuatingReservoir()) return;
                    Valves.CtsEvacReservoir = false;
                    _DT = DateTime.Now;
                    _CurrentOperation = CurrentOperation.Stablizing;
                    break;
                case CurrentOperation.Stablizing:
                    // Example: 4.2 s after evacuation the step returns with status Stabilizing; at
                    // 6.0 s it moves to FlowStarting.
                    if (DateTime.Now.Subtract(_DT).TotalSeconds < 6)
                    { SetStatus("Stabilizing"); return; }
                    _CurrentOperation = CurrentOperation.FlowStarting;
                    break;
                case CurrentOperation.FlowStarting:
                    _TargetFlowRate = 40;
                    _StartingPVDac = Parameters.Configuration.HighFlowPVStartingDAC;
                    Valves.M1DesorbIn = true;
                    StartFlow();
                    SetStatus("C2 Purge Flow starting");
                    FlowController.StartFlowing(_TargetFlowRate, _TargetVolume, _StartingPVDac, _TotalVolumeOffset,
                        PressureSensors.Reservoir.Value, PressureSensors.System.Value, 10);
                    _CurrentOperation = CurrentOperation.Flowing;
                    break;
                case CurrentOperation.Flowing:
                    // Example: with target 150, at 149.8 delivered the valve DAC is updated again;
                    // at 150 the stage becomes FlowEnding, whose work runs on the next tick.
                    if (FlowController.Volume < _TargetVolume)
                    {
                        Valves.ProportionalValveDAC = FlowController.GetProportionalValveDAC();
                        SetStatus($"C2 Purge Flowing {FlowController.VolumeStatus}");
                    }
                    else
                        _CurrentOperation = CurrentOperation.FlowEnding;
                    break;
                case CurrentOperation.FlowEnding:
                    SetStatus("C2 Purge Finished Flowing");
                    FlowEnding();
                    Valves.M1DesorbIn = false;
                    _CurrentOperation = CurrentOperation.Finishing;
                    break;
                case CurrentOperation.Finishing:
                    StopTimer();
                    break;
            }
        }
        #region Local Methods:

        private bool DefaultFlushPosition() => SetValvesAndGetSuccess(EightPortValvePositions.A, TrapValvePositions.M2M3, LoopValvePositions.Inline);

        /// <summary>
        /// Used by both the FlowEnding stage and OnTimeOut: flow is stopped and recorded as C2Purge
        /// data before Clear resets the controller, then the DAC is zeroed.
        /// </summary>
        private void FlowEnding()
        {
            FlowController.StopFlowing();
            RecordFlowRateData(Data.Enums.FlowTypes.C2Purge);
            FlowController.Clear();
            Valves.ProportionalValveDAC = 0;
            StopFlow();
        }

        #region Necessary Helper Methods:
        /// <summary>
        /// Evacuation is skipped only when the target is 100 or less and the reservoir reads 8 or
        /// less; e.g. target 80 at 7.5 skips it, target 80 at 8.5 or target 150 at any pressure
        /// needs it.
        /// </summary>
        private bool IsEvacuatingReservoirNecessary()
        {
            if (_TargetVolume <= 100 && PressureSensors.Reservoir.Value <= 8) return false;
            return true;
        }
        private bool SetFlushPosition() => DefaultFlushPosition();
        #endregion
        #endregion
    }
}
