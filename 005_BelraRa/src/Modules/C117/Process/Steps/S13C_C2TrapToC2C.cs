/*
 * Moves material out of the heated C2 trap by metered flow until the flow controller's accumulated
 * volume reaches the method's C2 transfer volume. Tick is a state machine. Once the valves are in
 * place it evacuates the reservoir if needed and waits six seconds. It then opens the ultra-light
 * purge gas, starts the flow controller and copies its proportional-valve DAC to the valves each
 * tick. Finally it stops the flow and records it. The C2 trap runs in alias mode at the desorb
 * temperature from Start until Finish. The DAC in use at the end is stored in Parameters for the
 * next run.
 */
using System;
using Belrador.IMS.Enums;
using Belrador.SL2.Interfaces;
using BelraRa.Data.Enums;
using BelraRa.Infrastructure.Enums;
using BelraRa.Modules.C117.Process.Parameters;
using BelraRa.Models.Core.Base;

namespace BelraRa.Modules.C117.Process.Steps
{
    internal sealed class S13C_C2TrapToC2C : C117StepBase
    {
        /// <summary>
        /// Begins at Nothing, the enum's default value, and only Tick advances it.
        /// </summary>
        private CurrentOperation _CurrentOperation;
        /// <summary>
        /// Time at which the evacuation valve was closed; the stabilizing wait is measured from it.
        /// </summary>
        private DateTime _DT;
        private byte _StartingPVDAC;
        private double _TargetFlowRate;
        private double _TargetVolume;

        public S13C_C2TrapToC2C(CoreBase core, C117Parameters parameters)
            : base(core, parameters, "13C")
        {
            Description = "C2 Trap to C2F Transfer";
        }

        protected override void UpdateCSVStepValues()
        {
            UpdateCSVItem("Duration", "Until target volume reached");
            UpdateCSV_IMSValvePositions(EightPortValvePositions.FillMethaneIsolation, TrapValvePositions.M1M2, LoopValvePositions.Flush);
            UpdateCSVItem("C2Trap", $"{TemperatureZoneAliases.Desorb}");
            UpdateCSVItem("Trap1", $"{TemperatureZoneAliases.Off}");
            UpdateCSVItem("CtsResIsoValve", "ctrl");
            UpdateCSVItem("CtsEvacReservoir", "ctrl");
            UpdateCSVItem("UltraLightPurgeGas", "ctrl");
        }

        protected override bool Finish()
        {
            RecordEndOfStepData();
            Instrument.Instrument7200.TemperatureZones.C2Trap.Controller.DisableSetpointAlias();
            TurnOffAllValves(false, false, false);
            return base.Finish();
        }

        protected override bool Start()
        {
            _TargetFlowRate = Method.C2TransferFlowRate;
            _TargetVolume = Method.C2TransferVolume;
            // A stored value of zero falls back to the configuration's default starting DAC. Any
            // nonzero value saved by an earlier FlowEnding is reused.
            _StartingPVDAC = Parameters.C2FlowPVStartingDAC == 0 ? Parameters.Configuration.C2C2FFlowPVStartingDAC : Parameters.C2FlowPVStartingDAC;

            Instrument.Instrument7200.TemperatureZones.C2Trap.Controller.EnableSetpointAlias(); // Enable The ability to use the Alias (vs the number number)
            Instrument.Instrument7200.TemperatureZones.C2Trap.Controller.SetSetpointAlias(Method.C2DesorbTemperature);  // Set the Alias to the desired temp

            return base.Start();
        }

        protected override void Tick()
        {
            // Cleared on every tick, before the valve check and whatever its result.
            Valves.WtToC2F3Way = false;

            if (!SetValvesAndGetSuccess(EightPortValvePositions.FillMethaneIsolation, TrapValvePositions.M1M2, LoopValvePositions.Flush))
                return;

            ControlAllTraps();
            C2CM2ReservoirController();
            // Pressure samples reach the flow controller on every tick, including the evacuation
            // and stabilizing states before the flow starts.
            FlowController.TakeReservoirPressureSamples(PressureSensors.Reservoir.Value);

            switch (_CurrentOperation)
            {
                case CurrentOperation.Nothing:
                    // While IsEvacuatingReservoir reports that evacuation is still going on, the
                    // tick returns early and the state stays at Nothing.
                    if (IsEvacuatingReservoirNecessary())
                        if (IsEvacuatingReservoir(false))
                            return;

                    // Closes the evacuation valve once evacuation is not needed or has finished.
                    Valves.CtsEvacReservoir = false;

                    _DT = DateTime.Now;
                    _CurrentOperation = CurrentOperation.Stablizing;
                    break;

                case CurrentOperation.Stablizing:
                    if (DateTime.Now.Subtract(_DT).TotalSeconds < 6)
                    {
                        SetStatus("Stabilizing");
                        break;
                    }

                    _CurrentOperation = CurrentOperation.FlowStarting;
                    break;

                case CurrentOperation.FlowStarting:
                    Valves.UltraLightPurgeGas = true;
                    StartFlow();
                    SetStatus("Flow starting");

                    FlowController.StartFlowing(_TargetFlowRate, _TargetVolume, _StartingPVDAC, 0, PressureSensors.Reservoir.Value, PressureSensors.System.Value,
                        10);
                    _CurrentOperation = CurrentOperation.Flowing;
                    break;


                case CurrentOperation.Flowing:
                    // Reaching the target only switches the state, so the flow stays on until
                    // FlowEnding runs on the next tick.
                    if (FlowController.Volume < _TargetVolume)
                    {
                        Valves.ProportionalValveDAC = FlowController.GetProportionalValveDAC();

                        SetStatus($"C2 Trap to C2F Transfer {FlowController.VolumeStatus}");
                        break;
                    }

                    _CurrentOperation = CurrentOperation.FlowEnding;
                    break;

                case CurrentOperation.FlowEnding:
                    // Saved before FlowEnding sets the DAC to 0. In the other order the stored
                    // value would be 0, and the next run would fall back to the configuration
                    // default.
                    Parameters.C2FlowPVStartingDAC = Valves.ProportionalValveDAC;

                    SetStatus("C2 Trap to C2F Transfer Finished");
                    FlowEnding();
                    Valves.UltraLightPurgeGas = false;
                    _CurrentOperation = CurrentOperation.Finishing;

                    break;

                case CurrentOperation.Finishing:
                    // The state stays Finishing, so StopTimer is called on every tick this step
                    // still receives.
                    StopTimer();
                    break;
            }
        }

        private void FlowEnding()
        {
            // Records the flow data before Clear resets the controller, then zeroes the valve DAC
            // and stops the flow.
            FlowController.StopFlowing();

            RecordFlowRateData(FlowTypes.C2TrapToC2C); // Chooses C2F to C2S, since it is more specific (C2CM2 to C2SM2 could be confusing)

            FlowController.Clear();

            Valves.ProportionalValveDAC = 0;
            StopFlow();
        }

        protected override void ControlC2FTrap()
        {
            ControlC2FTrap(Method.C2FTrappingTemperature, 25, 3, -1);
        }

        protected override void ControlWaterTrap()
        {
            ControlWaterTrap(Method.WaterTrapTrappingTemperature, 25, 3, -1);
        }

        protected override void ControlC2Trap()
        {
            Fans.C2TrapFan = false;
            Instrument.Instrument7200.TemperatureZones.C2Trap.Controller.SetHeaterMax(200);
            // Aims 2 degrees above the desorb temperature, with heater max 200 and the fan off.
            Instrument.Instrument7200.TemperatureZones.C2Trap.Controller.SetSetpoint(Method.C2DesorbTemperature + 2);
        }

        protected override void ControlTrap1()
        {
            Instrument.Instrument7200.TemperatureZones.Trap1.Controller.SetHeaterMax(0);
            Instrument.Instrument7200.TemperatureZones.Trap1.Controller.SetSetpoint(25);
        }

        protected override void ControlTrap2()
        {
            ControlHeater2(Method.Trap2M1M2Temperature - 10, 25, -3, 1);
        }

        private bool IsEvacuatingReservoirNecessary()
        {
            // Returns false only when the target volume is at most 100 and the reservoir reads at
            // most 9. For example, 80 and 5 skip evacuation, while 150, or 80 with a reading of
            // 12, require it.
            return _TargetVolume <= 100 && PressureSensors.Reservoir.Value <= 9 ? false : true;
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
