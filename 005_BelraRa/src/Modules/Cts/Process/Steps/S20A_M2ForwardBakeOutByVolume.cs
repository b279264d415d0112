/*
 * Volume-based form of step 20A: after the same valve, split-valve and heater setup as the timed
 * bake, it pushes a target volume of gas through M1 under the flow controller. Tick walks a small
 * state machine, one state per pass: optional reservoir evacuation, six seconds of stabilizing,
 * flow start, and flowing until the measured volume reaches the target. Flow shutdown follows, and
 * then StopTimer. The proportional valve DAC starts from the stored starting value or the
 * configured default, and the value in use is saved back when flow ends.
 */
using System;
using BelraRa.Infrastructure.Enums;
using BelraRa.Infrastructure.Models.Steps.Base;
using BelraRa.Modules.Cts.Process.Parameters;
using BelraRa.Modules.Methods.Models.Cts;
using BelraRa.Models.Core.Base;
using Belrador.IMS.Enums;
namespace BelraRa.Modules.Cts.Process.Steps {
    internal sealed class S20A_M2ForwardBakeOutByVolume : CtsStepBase {
        public S20A_M2ForwardBakeOutByVolume(CoreBase core, CtsParameters parameters) : base(core, parameters, "20A") {
            GroupId = "20";
        }
        /// <summary>
        /// Time when the stabilizing state began.
        /// </summary>
        DateTime _DT;
        /// <summary>
        /// Starts at Nothing, the enum default, and moves on by one state per tick.
        /// </summary>
        CurrentOperation _CurrentOperation;
        double _TargetFlowRate;
        double _TargetVolume;
        byte _StartingPVDAC;
        #region Overrides of StepBaseAbst<CtsParameters,CtsMethodModel>
        protected override bool Finish() {
            RecordEndOfStepData();
            Valves.TurnOffAllValves();
            return base.Finish();
        }
        protected override void OnTimeOut()
        {
            // Unlike the timed bake, the base handling runs first here. The flow is then stopped,
            // the step finished, and an error raised with the end pressures to two decimals and
            // the three valve voltages.
            base.OnTimeOut();
            if (Instrument.Instrument7650.IsCommunicating) Instrument.Instrument7650.Valves.LoopValve = false;
            FlowEnding();
            Finish();
            string voltageString = string.Format("SSV: {0} TV: {1} LV: {2}", VoltageSensors.Stream.Value, VoltageSensors.Trap.Value, VoltageSensors.Loop.Value);
            SetError(string.Format("Forward Bake Timed Out. End Sys: {0}. End Res:{1}. {2}",
                PressureSensors.System.Value.ToString("N2"),
                PressureSensors.Reservoir.Value.ToString("N2"),voltageString), 
                true);
        }

        protected override bool Start() {
            // The target rate is fixed at 10, while the target volume comes from the method.
            _TargetFlowRate = 10d;
            _TargetVolume = Method.M2ForwardBakeVolume;
            // A stored starting DAC of 0 counts as unset, and the configured default is used
            // instead.
            if (Parameters.M1M2PVStartingDAC == 0) _StartingPVDAC = Parameters.Configuration.M1M2FlowPVStartingDAC;
            else _StartingPVDAC = Parameters.M1M2PVStartingDAC;
            bool ret = base.Start();
            if (Parameters.Configuration.Is7650F1BakeFlushEnabled && GetIs7650Sample()) {
                bool success = GotoF1BakePosition();
                if (success) {
                    Instrument.Instrument7650.Valves.LoopValve = true;
                    return ret;
                }
                else return success;
            }
            else return ret;
        }

        protected override void Tick()
        {
            if (Parameters.Configuration.Is7650F1BakeFlushEnabled && GetIs7650Sample()) {
                if (!SetValvesAndGetSuccess(EightPortValvePositions.MountableArm2, TrapValvePositions.M1M2,
                    LoopValvePositions.Flush)) return;
            }
            else {
                if (!SetValvesAndGetSuccess(EightPortValvePositions.MountableExternal2, TrapValvePositions.M1M2,
                    LoopValvePositions.Flush)) return;
            }

            ControlGCSplitValve();
            TurnOffAllFans();
            ControlHeater1(30.0, 0x7f, 3, 3);
            Instrument.Instrument7200.TemperatureZones.Trap2.Controller.SetHeaterMax(255);
            Instrument.Instrument7200.TemperatureZones.Trap2.Controller.SetSetpoint(Method.Trap2BakeOutTemperature);
            Instrument.Instrument7200.TemperatureZones.M1BulkHead.Controller.SetHeaterMax(255);
            Instrument.Instrument7200.TemperatureZones.M1BulkHead.Controller.SetSetpoint(Method.BulkHead1BakeOutTemperature);
            Instrument.Instrument7200.TemperatureZones.M2BulkHead.Controller.SetHeaterMax(255);
            Instrument.Instrument7200.TemperatureZones.M2BulkHead.Controller.SetSetpoint(Method.BulkHead2BakeOutTemperature);
            // Reservoir pressure is sampled on every tick that gets past the valve check, in every
            // state.
            FlowController.TakeReservoirPressureSamples(PressureSensors.Reservoir.Value);
            switch(_CurrentOperation) {
                case CurrentOperation.Nothing:
                    // Evacuation is skipped when IsEvacuatingReservoirNecessary says so. Otherwise
                    // this state holds while the reservoir evacuates; afterwards the evacuation
                    // valve is closed and the stabilizing clock starts.
                    if(IsEvacuatingReservoirNecessary()) if (IsEvacuatingReservoir()) return;
                    Valves.CtsEvacReservoir = false;
                    _DT = DateTime.Now;
                    _CurrentOperation = CurrentOperation.Stablizing;
                    return;
                case CurrentOperation.Stablizing:
                    // Each state returns after one action, so a state change takes effect on the
                    // next tick; here 6 seconds must pass before the flow starts.
                    if (DateTime.Now.Subtract(_DT).TotalSeconds < 6.0) {
                            SetStatus("Stabilizing");
                        return;
                    }
                    _CurrentOperation = CurrentOperation.FlowStarting;
                    return;
                case CurrentOperation.FlowStarting:
                    Valves.M1DesorbIn = true;
                    StartFlow();
                    SetStatus("Flow starting");
                    FlowController.StartFlowing(_TargetFlowRate, _TargetVolume, _StartingPVDAC, 0.0,
                        PressureSensors.Reservoir.Value, PressureSensors.System.Value, 3.0);
                    _CurrentOperation = CurrentOperation.Flowing;
                    return;
                case CurrentOperation.Flowing:
                    // While the controller's volume is under the target, the proportional valve
                    // follows the DAC the controller computes on each tick.
                    if (FlowController.Volume < _TargetVolume) {
                        Valves.ProportionalValveDAC = FlowController.GetProportionalValveDAC();
                        SetStatus(string.Format("Forward Baking {0}", FlowController.VolumeStatus));
                        return;
                    }
                    _CurrentOperation = CurrentOperation.FlowEnding;
                    return;
                case CurrentOperation.FlowEnding:
                    // The ending DAC is saved before FlowEnding zeroes the valve, so the value
                    // kept is the one in use when the target was reached.
                    Parameters.M1M2PVEndingDAC = Valves.ProportionalValveDAC;
                    SetStatus("Forward Bakeout Finished");
                    FlowEnding();
                    Valves.M1DesorbIn = false;
                    _CurrentOperation = CurrentOperation.Finishing;
                    return;
                case CurrentOperation.Finishing:
                    // Only Finishing falls through to StopTimer; every other state returns first.
                    break;
            }
            StopTimer();
        }
        /// <summary>
        /// Stops and clears the flow controller, zeroes the proportional valve and stops the flow;
        /// used both at the normal end and on time-out.
        /// </summary>
        private void FlowEnding() {
            FlowController.StopFlowing();
            FlowController.Clear();
            Valves.ProportionalValveDAC = 0;
            StopFlow();
        }

        void ControlGCSplitValve()
        {
            // Same 30-second split-valve window as the timed bake.
            if (Parameters.PostInjectionM1M2Movement.HasValue) {                
                    if (Method.IsPCSPostInjectionSplitEnabled)
                    {
                        DateTime now = DateTime.Now;
                        if (now.Subtract(Parameters.PostInjectionM1M2Movement.Value).TotalSeconds < 30)
                        {
                            Valves.GCSplitValve = true;
                        }
                        else
                        {
                            Valves.GCSplitValve = false;
                        }
                    }       
            }
        }

        bool IsEvacuatingReservoirNecessary()
        {
            // Evacuation is skipped only for small runs on a low reservoir: volume 80 with
            // reservoir 8.5 skips it, while volume 150 or reservoir 9.5 does not.
            if(_TargetVolume <= 100d && PressureSensors.Reservoir.Value <= 9d) {
                return false;
            }
            else return true; 
        }

        #endregion

        private enum CurrentOperation {
            Nothing,
            Preflush,
            Stablizing,
            FlowStarting,
            Flowing,
            FlowEnding,
            Finishing
        }
    }
}
