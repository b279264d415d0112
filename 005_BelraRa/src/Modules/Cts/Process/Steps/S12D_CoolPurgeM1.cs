/*
 * Cool-purges M1 by metering the method's cool-purge volume through it at a fixed flow rate of 20,
 * using a state machine that moves one state per tick. Each tick first reapplies valve positions
 * and both trap heaters, then feeds a reservoir pressure sample to the flow controller. The states
 * are: optional reservoir evacuation, a 6 s stabilization, flow start, flowing until the
 * controller's volume reaches the target, a 0.2 minute settle after flow stops, then finishing.
 * Start sets the target volume before the first tick, and both Finish and OnTimeOut shut the flow
 * down.
 */
using System;
using Belrador.IMS.Enums;
using Belrador.MVVM;
using BelraRa.Infrastructure.Enums;
using BelraRa.Infrastructure.Interfaces;
using BelraRa.Models.Core.Base;
using BelraRa.Modules.Cts.Process.Parameters;

namespace BelraRa.Modules.Cts.Process.Steps
{
    internal sealed class S12D_CoolPurgeM1 : CtsStepBase
    {
        #region Constructors

        public S12D_CoolPurgeM1(CoreBase core, CtsParameters parameters) : base(core, parameters, "12D")
        {
        }

        #endregion Constructors

        #region Enums

        private enum CurrentOperation
        {
            Nothing,
            Preflush,
            Stablizing,
            FlowStarting,
            Flowing,
            FlowEnding,
            Finishing,
        }

        #endregion Enums

        #region Fields

        /// <summary>
        /// State of the tick state machine; it starts at Nothing, the enum default, and is only
        /// ever moved forward.
        /// </summary>
        private CurrentOperation _CurrentOperation;
        private DateTime _FirstStabilization;
        /// <summary>
        /// Set on the first FlowEnding tick only, so the settle time runs from when flow first
        /// stopped rather than restarting on every tick.
        /// </summary>
        private DateTime? _SecondStabilization;
        private byte _StartingPVDac;
        private double _TargetFlowRate;
        private double _TargetVolume;

        #endregion Fields

        #region Methods

        protected override bool Finish()
        {
            RecordEndOfStepData();
            Valves.ProportionalValveDAC = 0;
            StopFlow();
            Valves.CtsEvacReservoir = false;
            Valves.M1DesorbIn = true;//M1DesorbIn is closed here, by default it remains open
            return base.Finish();
        }

        protected override void OnTimeOut()
        {
            base.OnTimeOut();
            // Flow is stopped and the step finished before the error is raised, so the message
            // carries the pressures and voltages read after shutdown.
            FlowEnding();
            Finish();
            var voltages = "SSV: " + VoltageSensors.Stream.Value + " TV: " + VoltageSensors.Trap.Value + " LV: " + VoltageSensors.Loop.Value;
            SetError("Cool Purge Timed Out. End Sys.: " + PressureSensors.System.Value.ToString("N2") + " Psia. End Res.:" + PressureSensors.Reservoir.Value.ToString("N2") + ". " + voltages + " Psia", true);
        }

        protected override bool Start()
        {
            _TargetVolume = Method.M1CoolPurgeVolume;
            return base.Start();
        }

        protected override void Tick()
        {
            Valves.M1DesorbIn = true;  //close the M1 and M2 valve
            if (!SetValvesAndGetSuccess(EightPortValvePositions.RotaryValveBlockM1M2,
                TrapValvePositions.M1M2, LoopValvePositions.Inline)) return;

            ControlHeater1(Method.Trap1TrappingTemperature, 25);

            ControlHeater2(Method.Trap2CoolPurgeTemperature, 127);

            FlowController.TakeReservoirPressureSamples(PressureSensors.Reservoir.Value);

            switch (_CurrentOperation)
            {
                case CurrentOperation.Nothing:
                    // Evacuation is tried only when IsEvacuatingReservoirNecessary says so;
                    // IsEvacuatingReservoir(false) returns true while evacuation is still running,
                    // which keeps the step in Nothing on later ticks.
                    if (IsEvacuatingReservoirNecessary() && IsEvacuatingReservoir(false))
                        return;//if the evac is not done yet, finish the tick

                    Valves.CtsEvacReservoir = false;
                    _FirstStabilization = DateTime.Now;
                    _CurrentOperation = CurrentOperation.Stablizing;
                    return;

                case CurrentOperation.Stablizing:
                    // The 6 s are counted from the tick that closed the reservoir evacuation
                    // valve.
                    if (DateTime.Now.Subtract(_FirstStabilization).TotalSeconds < 6)
                    {
                        SetStatus("Stabilizing");
                        return;
                    }
                    _CurrentOperation = CurrentOperation.FlowStarting;
                    return;

                case CurrentOperation.FlowStarting:
                    // The rate is fixed here, not taken from the method, and the proportional
                    // valve starts at the configuration's M1M2 starting DAC.
                    _TargetFlowRate = 20;
                    _StartingPVDac = Parameters.Configuration.M1M2FlowPVStartingDAC;

                    StartFlow();
                    SetStatus("Flow starting");

                    FlowController.StartFlowing(_TargetFlowRate, _TargetVolume, _StartingPVDac,
                        0, PressureSensors.Reservoir.Value, PressureSensors.System.Value, 10);
                    _CurrentOperation = CurrentOperation.Flowing;
                    return;

                case CurrentOperation.Flowing:
                    // While under target, each tick copies the flow controller's computed DAC to
                    // the proportional valve. The first tick at or above the target volume moves
                    // on to FlowEnding.
                    if (FlowController.Volume < _TargetVolume)
                    {
                        Valves.ProportionalValveDAC = FlowController.GetProportionalValveDAC();
                        SetStatus($"Cool Purge M1 {FlowController.VolumeStatus}");
                        return;
                    }
                    _CurrentOperation = CurrentOperation.FlowEnding;
                    return;

                case CurrentOperation.FlowEnding:
                    FlowEnding();

                    if (_SecondStabilization == null) _SecondStabilization = DateTime.Now;

                    // 0.2 minutes is 12 s of settling after flow stops.
                    if (DateTime.Now.Subtract(_SecondStabilization.Value).TotalMinutes < 0.2)
                    {
                        SetStatus("Final Stabilization");
                        return;
                    }
                    _CurrentOperation = CurrentOperation.Finishing;
                    return;

                case CurrentOperation.Finishing:
                    SetStatus("Cool Purge M1 Finished");
                    break;
            }
            // Reached from Finishing, which breaks instead of returning. Trap 2 is moved to its
            // trapping setpoint before the timer stops.
            ControlHeater2(Method.Trap2TrappingTemperature);

            StopTimer();
        }

        /// <summary>
        /// Shared by the FlowEnding state and OnTimeOut. It stops and clears the flow controller,
        /// zeroes the proportional valve, then stops flow.
        /// </summary>
        private void FlowEnding()
        {
            FlowController.StopFlowing();
            FlowController.Clear();
            Valves.ProportionalValveDAC = 0;
            StopFlow();
        }

        /// <summary>
        /// Evacuation is skipped only when the target volume is at most 100 and the reservoir reads
        /// at most 9. For example, volume 80 at 8.5 returns false, while volume 80 at 9.5, or
        /// volume 150 at any pressure, returns true.
        /// </summary>
        private bool IsEvacuatingReservoirNecessary()
        {
            if (_TargetVolume <= 100 && PressureSensors.Reservoir.Value <= 9)
            {
                return false;
            }
            return true;
        }

        #endregion Methods
    }
}
