/*
 * Desorbs M1 onto M2 with a metered flow. Start captures the flow rate and volume, picks the
 * starting DAC, and raises the running notice for step "13". Each tick drives the valves, traps,
 * bulkhead and rotary blocks, then waits until the M1 bulkhead is within 10 degrees of its desorb
 * temperature before running the evacuate / settle / start / meter / end state machine. The final
 * DAC is saved to Parameters.M1M2PVEndingDAC. Finishing sets the Trap2 heater and the bulkhead M2
 * preheat setpoint before stopping the timer. Trap1 is heated in two stages, switching setpoint on
 * the metered volume.
 */
using Belrador.IMS.Enums;
using Belrador.SL2.Interfaces;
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
    /// M1 to M2 Transfer
    /// Desorb M1 and flow the target volume onto M2
    /// </summary>
    internal sealed class S13A_M1_To_M2 : C117StepBase
    {
        /// <summary>
        /// Tick advances through these states, making at most one transition per call.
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
        /// The metered volume above which Trap1 switches from the mid-ramp setpoint to the full
        /// desorb setpoint.
        /// </summary>
        private const double DESORB_STAGE_1_END_VOLUME_CC = 15;
        private CurrentOperation _CurrentOperation = CurrentOperation.Nothing;
        private DateTime _DT;
        /// <summary>
        /// The DAC the flow starts from. It is chosen in Start.
        /// </summary>
        private byte _StartingPVDAC;
        private double _TargetFlowRate;
        private double _TargetVolume;

        #region ctor

        public S13A_M1_To_M2(CoreBase core, C117Parameters parameters)
            : base(core, parameters, "13A")
        {
            GroupId = "A";
            Description = "M1 to M2 Transfer";
        }

        #endregion ctor

        protected override void UpdateCSVStepValues()
        {
            UpdateCSVItem("Duration", "Until target volume reached");
            UpdateCSVItem(nameof(Valves.CtsEvacReservoir), "ctrl");
            UpdateCSVItem(nameof(Valves.CtsResIsoValve), "ctrl");
            UpdateCSVItem(nameof(Valves.M1DesorbIn), ConvertTrueFalseToOnOff(false));
            UpdateCSVItem("Trap1", "Desorb");
            UpdateCSVItem("Trap2", "M1M2 Temp");
            UpdateCSVItem("BackRotary", "M1M2 Temp");
            UpdateCSVItem("FrontRotary", "M1M2 Temp");
            UpdateCSVItem("M1BulkHead", "Desorb");
        }

        protected override bool Finish()
        {
            RecordEndOfStepData();
            // Ends the step without the bypass re-enable used by the C2 purge.
            TurnOffAllValves(false, false);
            return base.Finish();
        }

        /// <summary>
        /// On a timeout, the flow is ended and logged, Finish runs, and an error reports the final
        /// pressures and the voltage readings.
        /// </summary>
        protected override void OnTimeOut()
        {
            base.OnTimeOut();

            FlowEnding();
            Finish();
            var status = $"SSV: {VoltageSensors.Stream.Value} TV: {VoltageSensors.Trap.Value} LV: {VoltageSensors.Loop.Value}";
            SetError($"M1M2 Timed Out. End Sys: {PressureSensors.System.Value.ToString("N2")} Psia. End Res:{PressureSensors.Reservoir.Value.ToString("N2")}. {status}", true);
        }

        protected override bool Start()
        {
            _TargetFlowRate = Method.M1M2TrappingFlowRate;
            _TargetVolume = Method.M1M2Volume;

            // A stored M1M2PVStartingDAC of 0 means none is set, so the configuration default is
            // used. Any nonzero stored value takes precedence.
            if (Parameters.M1M2PVStartingDAC == 0) { _StartingPVDAC = Parameters.Configuration.M1M2FlowPVStartingDAC; }
            else { _StartingPVDAC = Parameters.M1M2PVStartingDAC; }

            // Raised before base.Start, under the step id "13" rather than "13A".
            RaiseStepRunning("13");

            return base.Start();
        }

        protected override void Tick()
        {
            // Set before the valve check, so it is on even on ticks that wait for the valves.
            Valves.M1DesorbIn = true;
            if (!SetValvesAndGetSuccess(EightPortValvePositions.N, TrapValvePositions.M1M2, LoopValvePositions.Flush)) { return; }
            ControlAllTraps();

            // The bulkhead heater is capped at 127, below the 255 used for the rotary blocks.
            // These setpoints are reapplied on every tick.
            Instrument.Instrument7200.TemperatureZones.M1BulkHead.Controller.SetHeaterMax(127);
            Instrument.Instrument7200.TemperatureZones.M1BulkHead.Controller.SetSetpoint(Method.BulkHead1DesorbTemperature);

            Instrument.Instrument7200.TemperatureZones.BackRotary.Controller.SetHeaterMax(255);
            Instrument.Instrument7200.TemperatureZones.BackRotary.Controller.SetSetpoint(Method.RotaryValveBlockM1M2Temperature);

            Instrument.Instrument7200.TemperatureZones.FrontRotary.Controller.SetHeaterMax(255);
            Instrument.Instrument7200.TemperatureZones.FrontRotary.Controller.SetSetpoint(Method.RotaryValveBlockM1M2Temperature);

            // With a desorb temperature of 250, a bulkhead reading of 239 waits and 240 proceeds.
            // Because this check comes before the switch, a drop below the band during flow
            // returns here, and the DAC is not refreshed until the bulkhead recovers.
            if ((Method.BulkHead1DesorbTemperature - 10 > Instrument.Instrument7200.TemperatureZones.M1BulkHead.Value))
            {
                SetStatus("Waiting for M1 Bulkhead");
                return;
            }

            // Sampling runs only once the bulkhead is in its band.
            FlowController.TakeReservoirPressureSamples(PressureSensors.Reservoir.Value);

            switch (_CurrentOperation)
            {
                case CurrentOperation.Nothing:
                    // The step stays in Nothing while evacuation is still running.
                    if (IsEvacuatingReservoirNecessary()) { if (IsEvacuatingReservoir()) { return; } }

                    Valves.CtsEvacReservoir = false;
                    _DT = DateTime.Now;
                    _CurrentOperation = CurrentOperation.Stablizing;
                    break;

                case CurrentOperation.Stablizing:
                    // The 6-second settle before flow starts, measured from _DT.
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

                    SetStatus("Flow starting");
                    // The flow starts from a zero offset, using the current reservoir and system
                    // pressures. The final argument, 10, is passed as given.
                    FlowController.StartFlowing(_TargetFlowRate, _TargetVolume, _StartingPVDAC, 0, PressureSensors.Reservoir.Value, PressureSensors.System.Value, 10);
                    _CurrentOperation = CurrentOperation.Flowing;

                    break;

                case CurrentOperation.Flowing:
                    // While the volume is below target, the DAC is refreshed on each tick.
                    // Reaching the target moves the step to FlowEnding on the next tick.
                    if (FlowController.Volume < _TargetVolume)
                    {
                        Valves.ProportionalValveDAC = FlowController.GetProportionalValveDAC();
                        SetStatus($"M1 M2 Transfer {FlowController.VolumeStatus}");
                        break;
                    }
                    _CurrentOperation = CurrentOperation.FlowEnding;
                    break;

                case CurrentOperation.FlowEnding:

                    // Read before FlowEnding sets the DAC to 0, so the saved value is the last DAC
                    // actually used.
                    Parameters.M1M2PVEndingDAC = Valves.ProportionalValveDAC;

                    SetStatus("M1 M2 Transfer Finished");
                    FlowEnding();
                    Valves.M1DesorbIn = false;
                    _CurrentOperation = CurrentOperation.Finishing;

                    break;

                case CurrentOperation.Finishing:
                    // Trap2 is given a setpoint 10 below its M1M2 temperature, with the other
                    // arguments passed as shown, and the bulkhead moves to its M2 preheat setpoint
                    // before the timer stops.
                    ControlHeater2(Method.Trap2M1M2Temperature - 10, 25, -3, 1);

                    Instrument.Instrument7200.TemperatureZones.M1BulkHead.Controller.SetSetpoint(Method.BulkHead1M2PreheatTemperature);

                    StopTimer();
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Stops the controller, records the data as M1M2 before Clear, zeroes the DAC, then calls
        /// StopFlow.
        /// </summary>
        private void FlowEnding()
        {
            FlowController.StopFlowing();
            RecordFlowRateData(FlowTypes.M1M2);
            FlowController.Clear();
            Valves.ProportionalValveDAC = 0;
            StopFlow();
        }

        protected override void ControlTrap2()
        {
            ControlHeater2(Method.Trap2M1M2Temperature);
        }

        protected override void ControlC2Trap()
        {
            ControlC2Trap(Method.C2TrappingTemperature, 65);
        }

        protected override void ControlC2FTrap()
        {
            ControlC2FTrap(Method.C2FTrappingTemperature);
        }

        protected override void ControlWaterTrap()
        {
            ControlWaterTrap(Method.WaterTrapTrappingTemperature);
        }

        /// <summary>
        /// Trap1's fan is off and its heater cap is 255. Up to and including 15 cc of metered
        /// volume, the setpoint is M1MidRampTemperature; at 15.1 cc it switches to
        /// Trap1DesorbTemperature. Before any flow has been metered, the mid-ramp setpoint applies.
        /// </summary>
        protected override void ControlTrap1()
        {
            Fans.Fan1 = false;
            Instrument.Instrument7200.TemperatureZones.Trap1.Controller.SetHeaterMax(255);
            if (FlowController.Volume > DESORB_STAGE_1_END_VOLUME_CC) { Instrument.Instrument7200.TemperatureZones.Trap1.Controller.SetSetpoint(Method.Trap1DesorbTemperature); } else { Instrument.Instrument7200.TemperatureZones.Trap1.Controller.SetSetpoint(Method.M1MidRampTemperature); }
        }

        /// <summary>
        /// Evacuation is skipped only for targets of 100 or less when the reservoir pressure is 9
        /// or less. For example, a target of 60 at 8.5 skips it, and a target of 60 at 9.5
        /// evacuates.
        /// </summary>
        private bool IsEvacuatingReservoirNecessary()
        {
            if (_TargetVolume <= 100 && PressureSensors.Reservoir.Value <= 9) { return false; }
            return true;
        }
    }
}
