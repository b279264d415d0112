/*
 * Cool-purges M1 by flowing M1CoolPurgeVolume through the M1M2 flush path, using the same state
 * machine as the other volume steps: evacuate if needed, settle for 6 s, start, meter, end, stop
 * the timer. Start captures only the volume. The flow rate is fixed at 20, and the starting DAC is
 * read from the configuration when the FlowStarting state is reached. Unlike the preflush, this
 * step closes the carrier bypass and has no zero-volume skip. Timeout and normal completion both
 * go through FlowEnding, which logs the flow as CoolPurge.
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
    /// Cool Purge M1
    /// </summary>
    internal sealed class S12B_CoolPurgeM1 : C117StepBase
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
        /// Progress across Tick calls. It is set to Nothing on construction.
        /// </summary>
        private CurrentOperation _CurrentOperation = CurrentOperation.Nothing;
        /// <summary>
        /// Time the Stablizing state was entered.
        /// </summary>
        private DateTime _DT;
        private byte _StartingPVDac;
        private double _TargetFlowRate;
        private double _TargetVolume;

        #region ctor

        public S12B_CoolPurgeM1(CoreBase core, C117Parameters parameters)
            : base(core, parameters, "12B")
        {
            Description = "Cool Purge M1";
        }

        #endregion ctor

        protected override void UpdateCSVStepValues()
        {
            UpdateCSVItem("Duration", "Until target volume reached");
            UpdateCSV_IMSValvePositions(EightPortValvePositions.N, TrapValvePositions.M1M2, LoopValvePositions.Flush);
            UpdateCSVItem(nameof(Valves.CtsEvacControlValve), ConvertTrueFalseToOnOff(false));
            UpdateCSVItem(nameof(Valves.CtsResIsoValve), "ctrl");
            UpdateCSVItem(nameof(Valves.CtsEvacReservoir), "ctrl");
        }

        protected override bool Finish()
        {
            // The DAC is zeroed before TurnOffAllValves(true), so the proportional valve is driven
            // to 0 however that call treats it.
            RecordEndOfStepData();
            Valves.ProportionalValveDAC = 0;
            TurnOffAllValves(true);
            return base.Finish();
        }

        /// <summary>
        /// On a timeout, the flow is ended and logged, Finish runs, and an error reports the final
        /// pressures and the three voltage readings.
        /// </summary>
        protected override void OnTimeOut()
        {
            base.OnTimeOut();

            FlowEnding();
            Finish();
            var status = $"SSV: {VoltageSensors.Stream.Value} TV: {VoltageSensors.Trap.Value} LV: {VoltageSensors.Loop.Value}";
            SetError($"Cool Purge Timed Out. End Sys.: {PressureSensors.System.Value.ToString("N2")} Psia. End Res.:{PressureSensors.Reservoir.Value.ToString("N2")}. {status} Psia", true);
        }

        protected override bool Start()
        {
            // Only the volume is captured here. The rate and the starting DAC are set on entering
            // FlowStarting.
            _TargetVolume = Method.M1CoolPurgeVolume;
            return base.Start();
        }

        protected override void Tick()
        {
            // Set before the valve check, so M1DesorbIn is on even on ticks that return while the
            // valves are moving.
            Valves.M1DesorbIn = true;

            if (!SetValvesAndGetSuccess(EightPortValvePositions.N, TrapValvePositions.M1M2, LoopValvePositions.Flush)) { return; }

            // Here the bypass output chosen by valve type is switched off, sending the carrier
            // through the purge path.
            if (Configuration.BypassValveType.IsAC()) { Valves.C2Divert = false; } else { Valves.DCCarrierBypass = false; }
            ControlAllTraps();

            // The reservoir is sampled on every tick, in every state.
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

                    // The rate is a fixed 20 rather than a Method value. The starting DAC comes
                    // from the M1M2 configuration entry.
                    _TargetFlowRate = 20;
                    _StartingPVDac = Parameters.Configuration.M1M2FlowPVStartingDAC;

                    StartFlow();
                    SetStatus("Flow starting");
                    // A zero offset means metering counts from zero toward _TargetVolume.
                    FlowController.StartFlowing(_TargetFlowRate, _TargetVolume, _StartingPVDac, 0, PressureSensors.Reservoir.Value, PressureSensors.System.Value, 10);
                    _CurrentOperation = CurrentOperation.Flowing;

                    break;

                case CurrentOperation.Flowing:
                    // If the target is 0 and Volume reads 0, the first Flowing tick moves straight
                    // to FlowEnding, because Volume is not below the target.
                    if (FlowController.Volume < _TargetVolume)
                    {
                        Valves.ProportionalValveDAC = FlowController.GetProportionalValveDAC();
                        SetStatus($"Cool Purge M1 {FlowController.VolumeStatus}");
                        break;
                    }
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

                default:
                    break;
            }
        }

        /// <summary>
        /// Stops the controller, records its data as CoolPurge before Clear, zeroes the DAC, then
        /// calls StopFlow.
        /// </summary>
        private void FlowEnding()
        {
            FlowController.StopFlowing();
            RecordFlowRateData(FlowTypes.CoolPurge);
            FlowController.Clear();
            Valves.ProportionalValveDAC = 0;
            StopFlow();
        }

        /// <summary>
        /// Evacuation is skipped only for targets of 100 or less when the reservoir pressure is 9
        /// or less. For example, a target of 100 at 9.0 skips it, and a target of 101 at 5
        /// evacuates.
        /// </summary>
        private bool IsEvacuatingReservoirNecessary()
        {
            if (_TargetVolume <= 100 && PressureSensors.Reservoir.Value <= 9) { return false; }
            return true;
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
        /// The C2 trap is kept unheated: fan off, heater cap 0, setpoint 30.
        /// </summary>
        protected override void ControlC2Trap()
        {
            Fans.C2TrapFan = false;
            Instrument.Instrument7200.TemperatureZones.C2Trap.Controller.SetHeaterMax(0);
            Instrument.Instrument7200.TemperatureZones.C2Trap.Controller.SetSetpoint(30);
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
