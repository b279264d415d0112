/*
 * Cool-purges M1 by metering the method's cool-purge volume at flow rate 20 along the M1M2 trap
 * path, with all traps held at trapping temperatures. Tick runs a staged sequence, advancing at
 * most one stage per tick: optional reservoir evacuation, a 6 second settle, flow start, metered
 * flow, flow end, then a timer stop. Start fixes the target volume. Finish and OnTimeOut both zero
 * the valve DAC and turn the valves off. Unlike the purge step, a volume of 0 does not skip the
 * sequence.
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
    internal sealed class S12B_CoolPurgeM1 : C2StepBase
    {
        private enum CurrentOperation {Nothing, Preflush, Stablizing, FlowStarting, Flowing, FlowEnding, Finishing }

        private CurrentOperation _CurrentOperation;
        private DateTime _DT;
        private byte _StartingPVDac;
        private double _TargetFlowRate;
        private double _TargetVolume;

        public S12B_CoolPurgeM1(CoreBase core, C2Parameters parameters) : base(core, parameters, "12B")
        {
            Description = "Cool Purge M1";
        }

        protected override void UpdateCSVStepValues()
        {
            UpdateCSV_IMSValvePositions(EightPortValvePositions.Just16, TrapValvePositions.M1M2, LoopValvePositions.Ignore);
            UpdateCSVItem("Duration", "Until target volume reached");
            UpdateCSVItem("CtsEvacControlValve", ConvertTrueFalseToOnOff(false));
            UpdateCSVItem("CtsResIsoValve", "ctrl");
            UpdateCSVItem("CtsPumpIsoValve", "ctrl");
        }

        protected override bool Finish()
        {
            RecordEndOfStepData();
            Valves.ProportionalValveDAC= 0;
            TurnOffAllValves(true,true);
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
        /// Flow ends and Finish runs before the error is built, so the logged pressures and
        /// voltages are read after the valves are turned off.
        /// </summary>
        protected override void OnTimeOut()
        {
            base.OnTimeOut();
            FlowEnding();
            Finish();
            var p = $"SSV: {VoltageSensors.Stream.Value} TV: {VoltageSensors.Trap.Value} LV: {VoltageSensors.Loop.Value}";
            SetError($"Cool Purge Timed Out. End Sys.: {PressureSensors.System.Value.ToString(_2DecimalPlaces)} Psia. End Res.:{PressureSensors.Reservoir.Value.ToString(_2DecimalPlaces)}. {p} Psia");
        }
        protected override bool Start()
        {
            _TargetVolume = Method.M1CoolPurgeVolume;
            return base.Start();
        }
        protected override void Tick()
        {
            // M1DesorbIn is set on every tick, and no stage of Tick turns it off.
            Valves.C2FCarrier = true;
            Valves.M1DesorbIn = true;
            // Tick does nothing more until the valves report A, M1M2 and Inline; the step retries
            // on the next tick.
            if (!SetValvesAndGetSuccess(EightPortValvePositions.A, TrapValvePositions.M1M2, LoopValvePositions.Inline)) return;
            ControlAllTraps();
            FlowController.TakeReservoirPressureSamples(PressureSensors.Reservoir.Value);
            switch (_CurrentOperation)
            {
                case CurrentOperation.Nothing:
                    // The step stays here while IsEvacuatingReservoir returns true; when
                    // evacuation is not needed or has ended, the evacuation valve closes and the
                    // settle clock starts.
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
                    _TargetFlowRate = 20;
                    _StartingPVDac = Parameters.Configuration.M1M2FlowPVStartingDAC;
                    StartFlow();
                    SetStatus("Flow starting");
                    // Starts at target rate 20 from the configured M1M2 starting DAC, with a
                    // volume offset of 0 and the current reservoir and system pressures.
                    FlowController.StartFlowing(_TargetFlowRate, _TargetVolume, _StartingPVDac, 0,
                        PressureSensors.Reservoir.Value, PressureSensors.System.Value, 10);
                    _CurrentOperation = CurrentOperation.Flowing;
                    break;
                case CurrentOperation.Flowing:
                    // Example: with target 50, reaching 50.0 leaves Flowing, and the flow is
                    // stopped in FlowEnding on the next tick.
                    if (FlowController.Volume < _TargetVolume)
                    {
                        Valves.ProportionalValveDAC = FlowController.GetProportionalValveDAC();
                        SetStatus($"Cool Purge M1 {FlowController.VolumeStatus}");
                    }
                    else
                        _CurrentOperation = CurrentOperation.FlowEnding;
                    break;
                case CurrentOperation.FlowEnding:
                    SetStatus("Cool Purge M1 Finished");
                    FlowEnding();
                    _CurrentOperation = CurrentOperation.Finishing;
                    break;
                case CurrentOperation.Finishing:
                    StopTimer();
                    break;
            }
        }

        #region Local Methods:
        /// <summary>
        /// Unlike the purge and transfer steps, no flow-rate data is recorded here; the controller
        /// is stopped and cleared and the DAC is zeroed before StopFlow.
        /// </summary>
        private void FlowEnding()
        {
            FlowController.StopFlowing();
            FlowController.Clear();
            Valves.ProportionalValveDAC = 0;
            StopFlow();
        }
        #region Necessary Helper Methods:
        /// <summary>
        /// The reservoir limit here is 9: a target of 100 or less skips evacuation only at 9 or
        /// less, e.g. target 60 at 8.7 skips it and at 9.3 needs it.
        /// </summary>
        private bool IsEvacuatingReservoirNecessary()
        {
            if (_TargetVolume <= 100 && PressureSensors.Reservoir.Value <= 9) return false;
            return true;
        }
        #endregion
        #endregion
    }
}
