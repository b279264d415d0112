/*
 * Flows a set volume through M1 while both traps are held at trapping temperature. Each tick keeps
 * M1DesorbIn open, sets the front, M1M2 and inline valves, feeds reservoir pressure to the flow
 * controller, and advances one state. Nothing evacuates the reservoir when needed and then starts
 * a 6 s stabilization. Stablizing loads the rate target and starting DAC, FlowStarting starts the
 * controller, and Flowing drives the proportional valve until the controller's volume reaches the
 * method's cool purge volume. FlowEnding stops flow and waits 0.2 min, and Finishing stops the
 * timer. OnTimeOut reuses FlowEnding, then reports pressures and voltages as an error.
 */
using Belrador.Common.Core;
using Belrador.IMS.Enums;
using Belrador.SL2.Models.Base;
using BelraRa.Infrastructure.Enums;
using BelraRa.Models.Core.Base;
using BelraRa.Modules.Cts.Process.Parameters;
using System;

namespace BelraRa.Modules.Cts.Process.Steps
{
    internal sealed class S12B_CoolPurgeM1 : CtsStepBase
    {
        #region Enums

        private enum CurrentOperation { Nothing, Preflush, Stablizing, FlowStarting, Flowing, FlowEnding, Finishing }

        #endregion

        #region Fields

        /// <summary>
        /// The state starts at Nothing, the enum's default value, because Start does not set it.
        /// </summary>
        private S12B_CoolPurgeM1.CurrentOperation _CurrentOperation;

        private DateTime _FirstStabilization;
        /// <summary>
        /// Nullable so that the FlowEnding case can stamp its start time only on the first tick
        /// spent in that state.
        /// </summary>
        private DateTime? _SecondStabilization;

        /// <summary>
        /// _StartingPVDac and _TargetFlowRate are loaded in the Stablizing case and handed to the
        /// flow controller when flow starts.
        /// </summary>
        private byte _StartingPVDac;
        private double _TargetFlowRate;
        /// <summary>
        /// Taken from the method's M1 cool purge volume in Start. It decides both whether the
        /// reservoir must be evacuated first and when flowing ends.
        /// </summary>
        private double _TargetVolume;

        #endregion

        #region Constructor

        public S12B_CoolPurgeM1(CoreBase core, CtsParameters parameters)
            : base(core, parameters, TestStepIds.TS12B)
        {
        }

        #endregion

        #region IProcessStep

        protected override bool Finish()
        {
            RecordEndOfStepData();

            // Closes the proportional valve, stops flow and closes reservoir evacuation, but
            // leaves M1DesorbIn open before the base class completes.
            Valves.ProportionalValveDAC = 0;
            StopFlow();
            Valves.CtsEvacReservoir = false;
            Valves.M1DesorbIn = true;

            return base.Finish();
        }

        protected override void OnTimeOut()
        {
            // Order on timeout: the base handling runs first, then the flow controller and valves
            // are stopped, then Finish runs. Only after that are the end pressures and the stream,
            // trap and loop voltages reported as an error.
            base.OnTimeOut();

            FlowEnding();
            Finish();

            var status = $"SSV: {VoltageSensors.Stream.Value} TV: {VoltageSensors.Trap.Value} LV: {VoltageSensors.Loop.Value}";

            SetError($"Cool Purge Timed Out. End Sys.: {PressureSensors.System.Value.ToString("N2")} Psia. End Res.:{PressureSensors.Reservoir.Value.ToString("N2")}. {status} Psia", true);
        }

        protected override bool Start()
        {
            _TargetVolume = Method.M1CoolPurgeVolume;
            
            return base.Start();
        }

        protected override void Tick()
        {
            // Set open on every tick before the valve check, so M1DesorbIn is open even while the
            // rotary valves are still moving.
            Valves.M1DesorbIn = true;

            if (!SetValvesAndGetSuccess(EightPortValvePositions.Front, TrapValvePositions.M1M2, LoopValvePositions.Inline))
                return;

            ControlHeater1(Method.Trap1TrappingTemperature, 25);
            ControlHeater2(Method.Trap2TrappingTemperature, 25);

            // Reservoir pressure is sampled on every tick in every state, not only while flowing.
            FlowController.TakeReservoirPressureSamples(PressureSensors.Reservoir.Value);

            switch (_CurrentOperation)
            {
                case CurrentOperation.Nothing:
                    {
                        // The reservoir is evacuated only when IsEvacuatingReservoirNecessary says
                        // so. While evacuation is still in progress, the tick returns and the
                        // state stays at Nothing.
                        if (IsEvacuatingReservoirNecessary())
                            if (IsEvacuatingReservoir())
                                return;

                        Valves.CtsEvacReservoir = false;

                        _FirstStabilization = DateTime.Now;

                        _CurrentOperation = CurrentOperation.Stablizing;

                        return;
                    }
                case CurrentOperation.Stablizing:
                    {
                        // Holds for 6 seconds counted from the time stamped when leaving Nothing.
                        if (DateTime.Now.Subtract(_FirstStabilization).TotalSeconds < 6)
                        {
                            SetStatus("Stabilizing");
                            return;
                        }

                        _TargetFlowRate = 20; 
                        _StartingPVDac = Parameters.Configuration.M1M2FlowPVStartingDAC;

                        _CurrentOperation = CurrentOperation.FlowStarting;
                        return;
                    }
                case CurrentOperation.FlowStarting:
                    {
                        StartFlow();
                        SetStatus("Flow starting");
                        // Starts the controller with the target rate and volume, the starting DAC
                        // and the current reservoir and system pressures. The state moves to
                        // Flowing on this same tick.
                        FlowController.StartFlowing(_TargetFlowRate, _TargetVolume, _StartingPVDac, 0, PressureSensors.Reservoir.Value, PressureSensors.System.Value, 10);

                        _CurrentOperation = CurrentOperation.Flowing;
                        return;
                    }
                case CurrentOperation.Flowing:
                    {
                        // While the measured volume is below target, the controller's DAC output
                        // is written to the proportional valve on each tick.
                        if (FlowController.Volume < _TargetVolume)
                        {
                            Valves.ProportionalValveDAC = FlowController.GetProportionalValveDAC();
                            SetStatus($"Cool Purge M1 {FlowController.VolumeStatus}");
                            return;
                        }

                        _CurrentOperation = CurrentOperation.FlowEnding;
                        return;
                    }
                case CurrentOperation.FlowEnding:
                    {
                        FlowEnding();

                        if (_SecondStabilization == null)
                            _SecondStabilization = DateTime.Now;

                        // 0.2 minutes is 12 seconds of final stabilization after flow stops;
                        // FlowEnding is called again on each of these ticks.
                        if (DateTime.Now.Subtract(_SecondStabilization.Value).TotalMinutes < 0.2)
                        {
                            SetStatus("Final Stabilization");
                            return;
                        }

                        _CurrentOperation = CurrentOperation.Finishing;

                        return;
                    }
                // Finishing breaks out of the switch instead of returning, so it is the only state
                // that reaches StopTimer.
                case CurrentOperation.Finishing:
                    {
                        SetStatus("Cool Purge M1 Finished");
                        break;
                    }
            }

            StopTimer();
        }

        #endregion

        #region Private Methods

        private void FlowEnding()
        {
            FlowController.StopFlowing();
            FlowController.Clear();
            Valves.ProportionalValveDAC = 0;
            StopFlow();
        }

        private bool IsEvacuatingReservoirNecessary()
        {
            // Evacuation is skipped only when the target volume is at most 100 and reservoir
            // pressure is at most 9. For example, a volume of 100 with the reservoir at 8.5 skips
            // it, while a volume of 150 or a reservoir at 9.5 requires it.
            if ((_TargetVolume <= 100) && (PressureSensors.Reservoir.Value <= 9))
                return false;

            return true;
        }

        #endregion
    }
}
