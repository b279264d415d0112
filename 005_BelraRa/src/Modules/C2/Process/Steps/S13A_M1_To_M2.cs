/*
 * Transfers M1 to M2 as a metered flow of the method's M1M2 volume and rate, once the M1 bulkhead
 * is within 10 of its desorb temperature. Start picks the flow settings and the starting DAC. Tick
 * sets valves and heaters on every tick, then walks the stages: optional reservoir evacuation, a 6
 * second settle, flow start, metered flow and flow end. On the last stage it sets Trap 2 10 below
 * its M1M2 temperature, moves the bulkhead to its M2 preheat temperature, and stops the timer.
 * ControlTrap1 ramps Trap 1 in two stages keyed on delivered volume.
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
    internal sealed class S13A_M1_To_M2 : C2StepBase
    {
        private enum CurrentOperation { Nothing, Preflush, Stablizing, FlowStarting, Flowing, FlowEnding, Finishing }

        private CurrentOperation _CurrentOperation;
        private DateTime _DT;
        private byte _StartingPVDAC;
        private double _TargetFlowRate;
        private double _TargetVolume;
        // ReSharper disable once InconsistentNaming
        private const double  DESORB_STAGE_1_END_VOLUME_CC = 15;

        public S13A_M1_To_M2(CoreBase core, C2Parameters parameters) : base(core, parameters, "13A")
        {
            GroupId = "A";
            Description = "M1 to M2 Transfer";
        }
        protected override void UpdateCSVStepValues()
        {
            UpdateCSVItem("Duration", "Until target volume reached");
            UpdateCSVItem("CtsResIsoValve", "ctrl");
            UpdateCSVItem("CtsPumpIsoValve", "ctrl");
            UpdateCSVItem("Trap1", $"{_C2Info.YieldSensitiveTrap1.Desorbing.TemperatureName}");
            UpdateCSVItem("Trap2", $"{_C2Info.Trap2.M1M2.TemperatureName}");
            UpdateCSVItem("M1BulkHead", $"{_C2Info.M1.BulkHead.DesorbTemperatureName}");
            UpdateCSVItem("BackRotary", $"{_C2Info.M1.Rotary.M1M2TemperatureName}");
            UpdateCSVItem("FrontRotary", $"{_C2Info.M1.Rotary.M1M2TemperatureName}");
        }
        protected override bool Finish()
        {
            RecordEndOfStepData();
            // Both TurnOffAllValves arguments are false here, while the other steps pass true for
            // at least one.
            TurnOffAllValves(false, false);
            return base.Finish();
        }
        protected override void OnTimeOut()
        {
            base.OnTimeOut();
            FlowEnding();
            Finish();
            var p = $"SSV: {VoltageSensors.Stream.Value} TV: {VoltageSensors.Trap.Value} LV: {VoltageSensors.Loop.Value}";
            SetError($"M1M2 Timed Out. End Sys: {PressureSensors.System.Value.ToString(_2DecimalPlaces)} Psia. End Res:{PressureSensors.Reservoir.Value.ToString(_2DecimalPlaces)}. {p}");
        }
        protected override bool Start()
        {
            _TargetFlowRate = Method.M1M2TrappingFlowRate;
            _TargetVolume = Method.M1M2Volume;
            // A stored starting DAC of 0 falls back to the configured M1M2 default; e.g. stored 0
            // with configured 90 starts at 90, and stored 110 starts at 110.
            _StartingPVDAC = Parameters.M1M2PVStartingDAC == 0
                ? Parameters.Configuration.M1M2FlowPVStartingDAC
                : Parameters.M1M2PVStartingDAC;
            RaiseStepRunning("13");
            return base.Start();
        }

        protected override void Tick()
        {
            Valves.M1DesorbIn = true;
            Valves.C2FCarrier = true;
            if (!SetValvesAndGetSuccess(EightPortValvePositions.A, TrapValvePositions.M1M2, LoopValvePositions.Inline)) return;
            ControlAllTraps();
            // The bulkhead heater output is capped at 127 here, while the rotary blocks get 255.
            Instrument.Instrument7200.TemperatureZones.M1BulkHead.Controller.SetHeaterMax(127);
            Instrument.Instrument7200.TemperatureZones.M1BulkHead.Controller.SetSetpoint(Method.BulkHead1DesorbTemperature);
            Instrument.Instrument7200.TemperatureZones.BackRotary.Controller.SetHeaterMax(255);
            Instrument.Instrument7200.TemperatureZones.BackRotary.Controller.SetSetpoint(Method.RotaryValveBlockM1M2Temperature);
            Instrument.Instrument7200.TemperatureZones.FrontRotary.Controller.SetHeaterMax(255);
            Instrument.Instrument7200.TemperatureZones.FrontRotary.Controller.SetSetpoint(Method.RotaryValveBlockM1M2Temperature);
            // Example: with desorb temperature 150, the bulkhead at 139 waits and 140 proceeds;
            // until then no pressure samples are taken and the stage does not advance.
            if (Method.BulkHead1DesorbTemperature - 10 > Instrument.Instrument7200.TemperatureZones.M1BulkHead.Value)
            {
                SetStatus("Waiting for M1 Bulkhead");
                return;
            }
            FlowController.TakeReservoirPressureSamples(PressureSensors.Reservoir.Value);
            switch (_CurrentOperation)
            {
                case CurrentOperation.Nothing:
                    if (IsEvacuatingReservoirNecessary())
                        if (IsEvacuatingReservoir()) return;
                    Valves.CtsEvacReservoir = false;
                    _DT = DateTime.Now;
                    _CurrentOperation = CurrentOperation.Stablizing;
                    break;
                case CurrentOperation.Stablizing:
                    if (DateTime.Now.Subtract(_DT).TotalSeconds < 6)
                    { SetStatus("Stabilizing"); return; }
                    _CurrentOperation = CurrentOperation.FlowStarting;
                    break;
                case CurrentOperation.FlowStarting:
                    Valves.M1DesorbIn = true;
                    StartFlow();
                    SetStatus("Flow starting");
                    FlowController.StartFlowing(_TargetFlowRate, _TargetVolume, _StartingPVDAC, 0,
                        PressureSensors.Reservoir.Value, PressureSensors.System.Value, 10);
                    _CurrentOperation = CurrentOperation.Flowing;
                    break;
                case CurrentOperation.Flowing:
                    // On each tick the controller's DAC goes to the valve until delivered volume
                    // reaches the target; reaching it switches to FlowEnding, which acts on the
                    // next tick.
                    if (FlowController.Volume < _TargetVolume)
                    {
                        Valves.ProportionalValveDAC = FlowController.GetProportionalValveDAC();
                        SetStatus($"M1 M2 Transfer {FlowController.VolumeStatus}");
                    }
                    else
                        _CurrentOperation = CurrentOperation.FlowEnding;
                    break;
                case CurrentOperation.FlowEnding:
                    // The final DAC is saved to Parameters before FlowEnding zeroes it.
                    Parameters.M1M2PVEndingDAC = Valves.ProportionalValveDAC;
                    SetStatus("M1 M2 Transfer Finished");
                    FlowEnding();
                    Valves.M1DesorbIn = false;
                    _CurrentOperation = CurrentOperation.Finishing;
                    break;
                case CurrentOperation.Finishing:
                    // This runs after ControlAllTraps in the same tick, so this Trap 2 command, 10
                    // below the M1M2 temperature and with different arguments, is the last one
                    // Tick issues before the timer stops.
                    ControlHeater2(Method.Trap2M1M2Temperature - 10, 25, -3, 1);
                    Instrument.Instrument7200.TemperatureZones.M1BulkHead.Controller.SetSetpoint(Method.BulkHead1M2PreheatTemperature);
                    StopTimer();
                    break;
            }

        }

        /// <summary>
        /// Used by both the FlowEnding stage and OnTimeOut: flow stops, M1M2 flow data is recorded
        /// before Clear resets the controller, then the DAC is zeroed and StopFlow runs.
        /// </summary>
        private void FlowEnding()
        {
            FlowController.StopFlowing();
            RecordFlowRateData(Data.Enums.FlowTypes.M1M2);
            FlowController.Clear();
            Valves.ProportionalValveDAC = 0;
            StopFlow();
        }


        protected override void ControlTrap2()
        {
            ControlHeater2(Method.Trap2M1M2Temperature, 25, 3);
        }
        protected override void ControlC2Trap()
        {
            ControlC2Trap(Method.C2TrappingTemperature, 65, 3);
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
        /// Fan off and heater at full output, with the setpoint chosen by delivered volume: e.g. 8
        /// delivered uses M1MidRampTemperature, and 15.5 uses Trap1DesorbTemperature.
        /// </summary>
        protected override void ControlTrap1()
        {
            Fans.Fan1 = false;
            Instrument.Instrument7200.TemperatureZones.Trap1.Controller.SetHeaterMax(255);
            if (FlowController.Volume > DESORB_STAGE_1_END_VOLUME_CC)
                Instrument.Instrument7200.TemperatureZones.Trap1.Controller.SetSetpoint(Method.Trap1DesorbTemperature);
            else
                Instrument.Instrument7200.TemperatureZones.Trap1.Controller.SetSetpoint(Method.M1MidRampTemperature);
        }

        /// <summary>
        /// Evacuation is skipped only when the target is 100 or less and the reservoir reads 9 or
        /// less.
        /// </summary>
        private bool IsEvacuatingReservoirNecessary()
        {
            if (_TargetVolume <= 100 && PressureSensors.Reservoir.Value <= 9) return false;
            return true;
        }
    }
}
