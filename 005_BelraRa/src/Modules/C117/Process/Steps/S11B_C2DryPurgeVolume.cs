/*
 * Purges the C2 trap by pushing a set volume of gas through it at a set flow rate. Start copies
 * the rate, the volume and the starting proportional-valve DAC once. Each Tick call then reapplies
 * the valves and heaters and advances one step of the state held in _CurrentOperation: evacuate
 * the reservoir if needed, settle for 6 seconds, start the flow, meter it until
 * FlowController.Volume reaches the target, stop it, then stop the timer. FlowEnding is used both
 * at the normal end and by OnTimeOut, so the flow controller is stopped, logged and cleared on
 * either path.
 */
using Belrador.IMS.Enums;
using Belrador.SL2.Models.Base;
using BelraRa.Data.Enums;
using BelraRa.Infrastructure.Enums;
using BelraRa.Modules.C117.Process.Parameters;
using BelraRa.Modules.C117.Process.Steps;
using BelraRa.Models.Core.Base;
using System;

namespace BelraRa.Modules.C117.Process.Steps
{
    /// <summary>
    /// C2 dry out
    /// </summary>
    internal sealed class S11B_C2DryPurgeVolume : C117StepBase
    {
        /// <summary>
        /// Tick moves through these states in the order Nothing, Stablizing, FlowStarting, Flowing,
        /// FlowEnding, Finishing, making at most one transition per call.
        /// </summary>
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

        /// <summary>
        /// Progress of the purge, kept across Tick calls. Start does not reset it.
        /// </summary>
        private CurrentOperation _CurrentOperation = CurrentOperation.Nothing;
        /// <summary>
        /// Time the Stablizing state was entered. The 6-second settle is measured from it.
        /// </summary>
        private DateTime _DT;
        private byte _StartingPVDac;
        private double _TargetFlowRate;
        private double _TargetVolume;

        /// <summary>
        /// Passed to StartFlowing as the volume offset. It is set to 0 in the constructor and not
        /// changed elsewhere in this class, so metering starts from zero.
        /// </summary>
        private double _TotalVolumeOffset;

        #region ctor

        public S11B_C2DryPurgeVolume(CoreBase core, C117Parameters parameters)
            : base(core, parameters, "11B")
        {
            Description = "C2 Purge Volume";
            _TotalVolumeOffset = 0;
        }

        #endregion ctor

        /// <summary>
        /// These CSV entries mirror what Tick commands: the valve positions in
        /// DefaultFlushPosition, the bulkhead preheat setpoint, the C2 purge temperature and
        /// M1DesorbIn. Keep them in step when either side changes.
        /// </summary>
        protected override void UpdateCSVStepValues()
        {
            UpdateCSVItem("Duration", "Until target volume reached");
            UpdateCSV_IMSValvePositions(EightPortValvePositions.N, TrapValvePositions.M2M3, LoopValvePositions.Inline);
            UpdateCSVItem("M1BulkHead", "Preheat");
            UpdateCSVItem("C2Trap", "Purge");
            UpdateCSVItem(nameof(Valves.M1DesorbIn), ConvertTrueFalseToOnOff(true));
        }

        protected override bool Finish()
        {
            RecordEndOfStepData();
            TurnOffAllValves(false, true, true);
            // Called after TurnOffAllValves, so the carrier bypass ends up enabled even if that
            // call cleared it.
            EnableCarrierBypassValve();
            return base.Finish();
        }

        /// <summary>
        /// On timeout the flow is stopped and logged and M1DesorbIn is closed before Finish runs.
        /// The error text then reports the final system and reservoir pressures and the stream,
        /// trap and loop voltages.
        /// </summary>
        protected override void OnTimeOut()
        {
            base.OnTimeOut();

            FlowEnding();
            Valves.M1DesorbIn = false;
            Finish();
            var status = $"SSV: {VoltageSensors.Stream.Value} TV: {VoltageSensors.Trap.Value} LV: {VoltageSensors.Loop.Value}";
            SetError($"C2 Purge Timed Out. End Sys: {PressureSensors.System.Value.ToString("N2")}. End Res:{PressureSensors.Reservoir.Value.ToString("N2")}. {status}", true);
        }

        protected override bool Start()
        {
            // The targets are captured once here, while Tick reads Method.C2DryPurgeVolume live
            // for its zero check.
            _TargetFlowRate = Method.C2DryPurgeFlowRate;
            _TargetVolume = Method.C2DryPurgeVolume;
            _StartingPVDac = Parameters.Configuration.HighFlowPVStartingDAC;
            return base.Start();
        }

        protected override void Tick()
        {
            // A zero purge volume skips the step: the timer stops on the first tick, before any
            // valve is moved or any flow is started.
            if (Method.C2DryPurgeVolume == 0)
            {
                StopTimer();
                return;
            }

            EnableCarrierBypassValve();
            // If the valves have not reached the flush position, the tick ends here and is retried
            // on the next call. Nothing below runs until the move succeeds.
            if (!SetFlushPosition()) { return; }

            // The bulkhead preheat setpoint and the full heater cap of 255 are reapplied on every
            // tick, in every state.
            Instrument.Instrument7200.TemperatureZones.M1BulkHead.Controller.SetSetpoint(Method.BulkHead1PreheatTemperature);
            Instrument.Instrument7200.TemperatureZones.M1BulkHead.Controller.SetHeaterMax(255);
            ControlAllTraps();

            // The reservoir is sampled on every tick, including before flow starts, so the flow
            // controller already has readings when StartFlowing is called.
            FlowController.TakeReservoirPressureSamples(PressureSensors.Reservoir.Value);
            switch (_CurrentOperation)
            {
                case CurrentOperation.Nothing:
                    // The step stays in Nothing while IsEvacuatingReservoir returns true. It moves
                    // on as soon as evacuation is complete or not needed.
                    if (IsEvacuatingReservoirNecessary()) { if (IsEvacuatingReservoir()) { return; } }

                    Valves.CtsEvacReservoir = false;

                    _DT = DateTime.Now;
                    _CurrentOperation = CurrentOperation.Stablizing;
                    break;

                case CurrentOperation.Stablizing:
                    // For example, if this state is entered at t=0, ticks at t=2 and t=4 show
                    // "Stabilizing", and the first tick at t≥6 moves on to FlowStarting.
                    if (DateTime.Now.Subtract(_DT).TotalSeconds < 6)
                    {
                        SetStatus("Stabilizing");
                        return;
                    }
                    _CurrentOperation = CurrentOperation.FlowStarting;
                    break;

                case CurrentOperation.FlowStarting:

                    Valves.M1DesorbIn = true;
                    StartFlow();
                    SetStatus("C2 Dry Purge Flow starting");
                    // The last argument, 10, is passed through unchanged. The current reservoir
                    // and system pressures seed the controller.
                    FlowController.StartFlowing(_TargetFlowRate, _TargetVolume, _StartingPVDac, _TotalVolumeOffset, PressureSensors.Reservoir.Value, PressureSensors.System.Value, 10);
                    _CurrentOperation = CurrentOperation.Flowing;

                    break;

                case CurrentOperation.Flowing:
                    // While the volume is below target, the proportional valve DAC is refreshed
                    // from the controller on each tick. With a target of 100, a volume of 99.8
                    // keeps flowing, and 100.0 moves to FlowEnding on the next tick.
                    if (FlowController.Volume < _TargetVolume)
                    {
                        Valves.ProportionalValveDAC = FlowController.GetProportionalValveDAC();
                        SetStatus($"C2 Dry Purge Flowing {FlowController.VolumeStatus}");
                        break;
                    }
                    _CurrentOperation = CurrentOperation.FlowEnding;
                    break;

                case CurrentOperation.FlowEnding:

                    SetStatus("C2 Dry Purge Finished Flowing");
                    FlowEnding();
                    Valves.M1DesorbIn = false;
                    _CurrentOperation = CurrentOperation.Finishing;

                    break;

                case CurrentOperation.Finishing:
                    StopTimer();
                    break;

                default:
                    break;
            }
        }

        private bool DefaultFlushPosition()
        {
            return SetValvesAndGetSuccess(EightPortValvePositions.N, TrapValvePositions.M2M3, LoopValvePositions.Inline);
        }

        /// <summary>
        /// Order of steps: stop the controller, record its rate data as C2Purge before Clear runs,
        /// zero the DAC, then call StopFlow.
        /// </summary>
        private void FlowEnding()
        {
            FlowController.StopFlowing();
            RecordFlowRateData(FlowTypes.C2Purge);
            FlowController.Clear();
            Valves.ProportionalValveDAC = 0;
            StopFlow();
        }

        /// <summary>
        /// Evacuation is skipped only when both the target volume is 100 or less and the reservoir
        /// pressure is 8 or less. For example, a target of 80 at a pressure of 7.5 skips
        /// evacuation, while 80 at 8.5, or a target of 150 at any pressure, evacuates.
        /// </summary>
        private bool IsEvacuatingReservoirNecessary()
        {
            if (_TargetVolume <= 100 && PressureSensors.Reservoir.Value <= 8) { return false; }
            return true;
        }

        private bool SetFlushPosition()
        {
            return DefaultFlushPosition();
        }

        protected override void ControlTrap1()
        {
            ControlHeater1(Method.Trap1TrappingTemperature);
        }

        protected override void ControlTrap2()
        {
            ControlHeater2(Method.Trap2TrappingTemperature);
        }

        /// <summary>
        /// The C2 trap is held at its purging temperature, with 200 passed as given, while the
        /// other traps stay at their trapping temperatures.
        /// </summary>
        protected override void ControlC2Trap()
        {
            ControlC2Trap(Method.C2PurgingTemperature, 200);
        }

        protected override void ControlC2FTrap()
        {
            ControlC2FTrap(Method.C2FTrappingTemperature);
        }

        protected override void ControlWaterTrap()
        {
            ControlWaterTrap(Method.WaterTrapTrappingTemperature);
        }
    }
}
