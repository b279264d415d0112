/*
 * Meters a set volume of sweep/purge gas through the traps, using a state machine like the
 * sample-trapping step's but without pulse evacuation. Start takes the method's flush volume as
 * the target and moves to the flush position when it is non-zero. Each Tick sets valves, carrier,
 * M1 bulkhead preheat and trap heaters and samples reservoir pressure. It then advances
 * _CurrentOperation from reservoir evacuation and a 6-second stabilization through flow start and
 * flowing to flow ending and Finishing, which stops the timer. FlowEnding stores the final valve
 * DAC in Parameters.HeliumDAC, and FlowStarting reuses it when set.
 */
using System;
using Belrador.IMS.Enums;
using BelraRa.Infrastructure.Enums;
using BelraRa.Models.Core.Base;
using BelraRa.Modules.C2.Process.Parameters;
using BelraRa.Data.Enums;

namespace BelraRa.Modules.C2.Process.Steps
{
    internal sealed class S11A_HeliumTrap : C2StepBase
    {
        private CurrentOperation _CurrentOperation;
        private DateTime _DT;
        private byte _StartingPVDac;
        private double _TargetFlowRate;
        private double _TargetVolume;
        /// <summary>
        /// Passed to StartFlowing in the extended-volume position; it stays zero in this class.
        /// </summary>
        private double _TotalVolumeOffset;



        public S11A_HeliumTrap(CoreBase core, C2Parameters parameters) : base(core, parameters, "11")
        {
            Description = "Sweep/Purge Gas Flush";

            TimeOutMinutes = 120;
            _TotalVolumeOffset = 0;
        }

        protected override void UpdateCSVStepValues()
        {
            UpdateCSVItem("Duration", "Until target volume reached");
            UpdateCSV_IMSValvePositions(EightPortValvePositions.acq_start, TrapValvePositions.Ignore, LoopValvePositions.Ignore);
            UpdateCSVItem("CtsEvacControlValve", ConvertTrueFalseToOnOff(false));
            UpdateCSVItem("CtsEvacReservoir", ConvertTrueFalseToOnOff(false));
            UpdateCSVItem("CtsResIsoValve", "ctrl");
            UpdateCSVItem("CtsPumpIsoValve", "ctrl");
            UpdateCSVItem("M1BulkHead", string.Format("{0}", "preheat temp"));
        }

        protected override bool Finish()
        {
            RecordEndOfStepData();
            TurnOffAllValves(false, true);

            return base.Finish();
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
            ControlC2F(Method.C2FTrappingTemperature, 25, 3, -1);
        }

        protected override void ControlWaterTrap()
        {
            ControlWaterTrap(Method.WaterTrapTrappingTemperature, 25, 3, -1);
        }

        /// <summary>
        /// Stops and records the flow, including storing HeliumDAC, and finishes the step before
        /// reporting final pressures and voltages as a fatal error.
        /// </summary>
        protected override void OnTimeOut()
        {
            base.OnTimeOut();

            FlowEnding();

            Finish();

            var lastVoltages = string.Format("SSV: {0} TV: {1} LV: {2}", VoltageSensors.Stream.Value, VoltageSensors.Trap.Value, VoltageSensors.Loop.Value);

            SetError(string.Format("Flush Timed Out. End Sys: {0}. End Res:{1}. {2}"
                , PressureSensors.System.Value.ToString("N2"), PressureSensors.Reservoir.Value.ToString("N2"), lastVoltages), true);
        }


        protected override bool Start()
        {
            // base.Start runs before positioning; a zero flush volume skips the move, and a failed
            // move returns false.
            var success = base.Start();

            _TargetVolume = Method.FlushVolume;

            if (_TargetVolume == 0)
                return success;

            var ret = GotoFlushPosition();

            return ret ? success : ret;
        }

        protected override void Tick()
        {
            //Set Flush Valve Position
            if (Method.FlushVolume == 0)
            {
                StopTimer(); // Somehow came here with no constituents
                return;
            }

            if (!SetFlushPosition())
                return;

            Valves.C2FCarrier = true;

            // The bulkhead setpoint and a heater maximum of 255 are written every tick, before the
            // traps are controlled.
            Instrument.Instrument7200.TemperatureZones.M1BulkHead.Controller.SetSetpoint(Method.BulkHead1PreheatTemperature);
            Instrument.Instrument7200.TemperatureZones.M1BulkHead.Controller.SetHeaterMax(255);

            ControlAllTraps();
            FlowController.TakeReservoirPressureSamples(PressureSensors.Reservoir.Value);

            switch (_CurrentOperation)
            {
                // While evacuation is needed and still running, the tick ends here; each case ends
                // with break, so a state change takes effect on the next tick.
                case CurrentOperation.Nothing:
                    if (IsEvacuatingReservoirNecessary())
                        if (IsEvacuatingReservoir(false)) return;

                    Valves.CtsEvacReservoir = false;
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
                    // Targets below 40 always flow at 20, e.g. target 30 gives 20 whatever the
                    // method rate; larger targets use FlushTrappingFlowRate.
                    if (_TargetVolume < 40)
                        _TargetFlowRate = 20;
                    else
                        _TargetFlowRate = Method.FlushTrappingFlowRate;

                    // A positive HeliumDAC from an earlier flush is used when it exceeds
                    // _StartingPVDac, which is still zero on a first pass; otherwise the
                    // configured starting DAC is used.
                    if ((Parameters.HeliumDAC > 0) && (Parameters.HeliumDAC > _StartingPVDac))
                        _StartingPVDac = Parameters.HeliumDAC;
                    else
                        _StartingPVDac = Parameters.Configuration.HeliumFlowPVStartingDAC;

                    StartFlow();
                    SetStatus("Flow starting");
                    
                    FlowController.StartFlowing(_TargetFlowRate, _TargetVolume, _StartingPVDac, _TotalVolumeOffset, PressureSensors.Reservoir.Value,PressureSensors.System.Value, 10);

                    _CurrentOperation = CurrentOperation.Flowing;
                    break;

                case CurrentOperation.Flowing:
                    // Progress uses FlowController.Volume; the status line includes the
                    // controller's volume status text.
                    if (FlowController.Volume < _TargetVolume)
                    {
                        Valves.ProportionalValveDAC = FlowController.GetProportionalValveDAC();
                        SetStatus(string.Format("Sweep/Purge Gas Flowing {0}",FlowController.VolumeStatus));
                    }
                    else
                    {
                        _CurrentOperation = CurrentOperation.FlowEnding;
                    }
                    break;

                case CurrentOperation.FlowEnding:
                    SetStatus("Sweep/Purge Gas Finished Flowing");

                    FlowEnding();

                    _CurrentOperation = CurrentOperation.Finishing;
                    break;

                // Finishing stops the timer on every tick it is reached.
                case CurrentOperation.Finishing:
                    StopTimer();
                    break;
            }
        }

        private bool DefaultFlushPosition()
        {
            return SetValvesAndGetSuccess(EightPortValvePositions.B, TrapValvePositions.M2M3, LoopValvePositions.Inline);
        }

        /// <summary>
        /// HeliumDAC is captured from the valve before the DAC is zeroed, so the next FlowStarting
        /// can start from the last flow's DAC, e.g. 140 instead of the configured value.
        /// </summary>
        private void FlowEnding()
        {
            FlowController.StopFlowing();
            RecordFlowRateData(FlowTypes.Flush);
            FlowController.Clear();
            Parameters.HeliumDAC = Valves.ProportionalValveDAC;
            Valves.ProportionalValveDAC = 0;
            StopFlow();
        }

        /// <summary>
        /// Evacuation is skipped only when the target is at most 100 and the reservoir at most 8:
        /// target 80 at 6 skips it, target 120 evacuates.
        /// </summary>
        private bool IsEvacuatingReservoirNecessary()
        {
            if (_TargetVolume <= 100 && PressureSensors.Reservoir.Value <= 8 ) return false;
            return true;

        }

        /// <summary>
        /// Port E with trap M2M3 and loop inline for 7650 or 7410 samples with a flush volume; all
        /// other cases use port B, also with the loop inline.
        /// </summary>
        private bool SetFlushPosition()
        {
            if (Method.FlushVolume > 0)
            {
                if (GetIs7650Sample())
                    return SetValvesAndGetSuccess(EightPortValvePositions.E, TrapValvePositions.M2M3, LoopValvePositions.Inline);
                else if (GetIs7410Sample())
                    return SetValvesAndGetSuccess(EightPortValvePositions.E, TrapValvePositions.M2M3, LoopValvePositions.Inline);
                else
                    return DefaultFlushPosition();
            }
            else 
               return DefaultFlushPosition();
        }

        /// <summary>
        /// States in order Nothing, Stablizing, FlowStarting, Flowing, FlowEnding, Finishing; there
        /// is no loop back in this step.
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
    }
}
