/*
 * Sends a measured volume of sweep/purge gas through the traps, using the same tick-driven state
 * machine as sample trapping but without pulse re-evacuation or pressure compensation. Start takes
 * the target from FlushVolume, and a zero volume stops the step at once. Each tick sets the flush
 * valves, holds the bulkhead preheat and trap heaters, and feeds reservoir pressure to the flow
 * controller before moving the state machine forward. The proportional-valve DAC reached at the
 * end of the flow is saved in Parameters.HeliumDAC, and later flush flows start at that level or
 * higher.
 */
using System;
using System.Diagnostics;
using BelraRa.Data.Enums;
using Belrador.IMS.Enums;
using BelraRa.Infrastructure.Enums;
using BelraRa.Models.Core.Base;
using BelraRa.Modules.Cts.Process.Parameters;

namespace BelraRa.Modules.Cts.Process.Steps
{
    internal sealed class S11A_HeliumTrap : CtsStepBase
    {
        /// <summary>
        /// Always 0. It is passed to StartFlowing in the argument slot where sample trapping passes
        /// its compensation value.
        /// </summary>
        private readonly double _TotalVolumeOffset;
        private readonly Stopwatch stp_stabilize = new Stopwatch();

        private CurrentOperation _CurrentOperation;
        private DateTime _DT;
        private byte _StartingPVDac;
        private double _TargetFlowRate;
        private double _TargetVolume;

        public S11A_HeliumTrap(CoreBase core, CtsParameters parameters) : base(core, parameters, "11")
        {
            // Gives this step a 120-minute timeout, after which OnTimeOut ends the flow and
            // reports the end pressures.
            TimeOutMinutes = 120;
            _TotalVolumeOffset = 0;
        }

        protected override bool Finish()
        {
            RecordEndOfStepData();
            Valves.TurnOffAllValves();
            return base.Finish();
        }

        protected override void OnTimeOut()
        {
            base.OnTimeOut();
            FlowEnding();
            Finish();
            var str = $"SSV: {VoltageSensors.Stream.Value} TV: {VoltageSensors.Trap.Value} LV: {VoltageSensors.Loop.Value}";
            SetError($"Flush Timed Out. End Sys: {PressureSensors.System.Value.ToString("N2")}. End Res:{PressureSensors.Reservoir.Value.ToString("N2")}. {str}", true);
        }

        protected override bool Start()
        {
            var success = base.Start();
            _TargetVolume = Method.FlushVolume;
            if (_TargetVolume == 0)
                return success;
            var isPositioned = GotoFlushPosition();
            if (!isPositioned) return isPositioned;
            return success;
        }

        protected override void Tick()
        {
            if (Method.FlushVolume == 0)
            {
                StopTimer();
                return;
            }
            if (!SetFlushPosition())
                return;

            // The bulkhead setpoint and heater maximum are set again on every tick while flow
            // runs.
            Instrument.Instrument7200.TemperatureZones.M1BulkHead.Controller.SetSetpoint(Method.BulkHead1PreheatTemperature);
            Instrument.Instrument7200.TemperatureZones.M1BulkHead.Controller.SetHeaterMax(255);
            ControlHeater1(Method.Trap1TrappingTemperature, 25, 3);
            ControlHeater2(Method.Trap2TrappingTemperature, 25, 3);
            FlowController.TakeReservoirPressureSamples(PressureSensors.Reservoir.Value);
            switch (_CurrentOperation)
            {
                case CurrentOperation.Nothing:
                    // The reservoir is evacuated only when the target is over 100 or the reservoir
                    // reads over 8, both lower limits than the sample step uses.
                    if (IsEvacuatingReservoirNecessary())
                        if (IsEvacuatingReservoir())
                            return;
                    Valves.CtsEvacReservoir = false;
                    _DT = DateTime.Now;
                    _CurrentOperation = CurrentOperation.Stablizing;
                    return;
                case CurrentOperation.Stablizing:
                    if (DateTime.Now.Subtract(_DT).TotalSeconds < 6)
                    {
                        SetStatus("Stabilizing");
                        return;
                    }
                    _CurrentOperation = CurrentOperation.FlowStarting;
                    return;
                case CurrentOperation.FlowStarting:
                    // The rate is picked by volume, not by clamping the method rate. For example,
                    // a volume of 3 gives 5, a volume of 60 gives 40 and the high-flow DAC, and a
                    // volume of 20 gives the method's flush rate.
                    if (_TargetVolume < 5)
                        _TargetFlowRate = 5;
                    else if (_TargetVolume > 40)
                        _TargetFlowRate = 40;
                    else
                        _TargetFlowRate = Method.FlushTrappingFlowRate;

                    if (_TargetFlowRate < 40)
                        _StartingPVDac = Parameters.Configuration.LowFlowPVStartingDAC;
                    else
                        _StartingPVDac = Parameters.Configuration.HighFlowPVStartingDAC;

                    // If a previous flush left a higher DAC in HeliumDAC, the flow starts from
                    // there instead of the configured starting DAC.
                    if (Parameters.HeliumDAC > 0 && Parameters.HeliumDAC > _StartingPVDac)
                        _StartingPVDac = Parameters.HeliumDAC;

                    StartFlow();

                    SetStatus("Flow starting");
                    FlowController.StartFlowing(_TargetFlowRate, _TargetVolume, _StartingPVDac, _TotalVolumeOffset,
                        PressureSensors.Reservoir.Value, PressureSensors.System.Value);
                    _CurrentOperation = CurrentOperation.Flowing;
                    return;
                case CurrentOperation.Flowing:
                    // Progress is measured with Volume. The status shows the controller's volume
                    // text on each tick.
                    if (FlowController.Volume < _TargetVolume)
                    {
                        Valves.ProportionalValveDAC = FlowController.GetProportionalValveDAC();
                        SetStatus($"Sweep/Purge Gas Flowing {FlowController.VolumeStatus}");
                        return;
                    }
                    _CurrentOperation = CurrentOperation.FlowEnding;
                    return;
                case CurrentOperation.FlowEnding:
                    SetStatus("Sweep/Purge Gas Finished Flowing");
                    FlowEnding();
                    _CurrentOperation = CurrentOperation.Finishing;
                    return;
                case CurrentOperation.Finishing:
                    break;
            }
            StopTimer();
        }

        private bool DefaultFlushPosition()
        {
            return SetValvesAndGetSuccess(EightPortValvePositions.S2, TrapValvePositions.M2M3,
                LoopValvePositions.Inline);
        }

        private void FlowEnding()
        {
            FlowController.StopFlowing();
            RecordFlowRateData(FlowTypes.Flush);
            FlowController.Clear();
            // HeliumDAC must be captured before the DAC is zeroed on the next line, or the saved
            // value would be 0.
            Parameters.HeliumDAC = Valves.ProportionalValveDAC;
            Valves.ProportionalValveDAC = 0;
            StopFlow();
        }

        private bool IsEvacuatingReservoirNecessary()
        {
            // Evacuation is needed when the target is over 100 or reservoir pressure is over 8.
            if (_TargetVolume > 100 || PressureSensors.Reservoir.Value > 8) return true;
            return false;
        }

        private bool SetFlushPosition()
        {
            // 7650 and 7410 samples use stream S5. Every other case uses S2. All layouts keep the
            // trap on M2M3 and the loop inline.
            if (Method.FlushVolume > 0)
            {
                if (GetIs7650Sample())
                    return SetValvesAndGetSuccess(EightPortValvePositions.S5, TrapValvePositions.M2M3,
                        LoopValvePositions.Inline);
                if (GetIs7410Sample())
                    return SetValvesAndGetSuccess(EightPortValvePositions.S5, TrapValvePositions.M2M3,
                        LoopValvePositions.Inline);
                return DefaultFlushPosition();
            }
            return DefaultFlushPosition();
        }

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
    }
}
