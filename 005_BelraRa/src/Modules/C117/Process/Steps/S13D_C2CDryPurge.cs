/*
 * Purges the C2C path by flowing gas through the loop in the Inline position until the flow
 * controller's volume reaches the method's dry purge volume, with the C2 trap and Trap1 held
 * unheated at 25. Tick follows the same sequence as the C2 trap transfer: optional reservoir
 * evacuation, a six-second settle, flow start with the ultra-light purge gas, DAC tracking until
 * the volume is reached, then stop and record. Start puts the C2 zone into alias mode without
 * setting an alias value, and Finish turns alias mode off. The final DAC is stored in
 * C2CDryPurgePVStartingDAC, which S13F_C2CToC2FTransfer also reads and overwrites.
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
    internal sealed class S13D_C2CDryPurge : C117StepBase
    {
        /// <summary>
        /// Begins at Nothing, the enum's default value, and only Tick advances it.
        /// </summary>
        private CurrentOperation _CurrentOperation;
        private DateTime _DT;
        private byte _StartingPVDAC;
        private double _TargetFlowRate;
        private double _TargetVolume;

        public S13D_C2CDryPurge(CoreBase core, C117Parameters parameters)
            : base(core, parameters, "13D")
        {
            Description = "C2C Dry Purge";
        }

        protected override void UpdateCSVStepValues()
        {
            UpdateCSVItem("Duration", "Until target volume reached");
            UpdateCSV_IMSValvePositions(EightPortValvePositions.FillMethaneIsolation, TrapValvePositions.M1M2, LoopValvePositions.Inline);
            UpdateCSVItem("C2Trap", $"{TemperatureZoneAliases.Off}");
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
            _TargetFlowRate = Method.C2CDryPurgeFlowRate;
            _TargetVolume = Method.C2CDryPurgeVolume;
            // Zero falls back to the configuration's M1M2 starting DAC. A nonzero value comes from
            // the last FlowEnding of this step or of the C2C to C2F transfer, because both steps
            // share this parameter.
            _StartingPVDAC = Parameters.C2CDryPurgePVStartingDAC == 0 ? Parameters.Configuration.M1M2FlowPVStartingDAC : Parameters.C2CDryPurgePVStartingDAC;

            Instrument.Instrument7200.TemperatureZones.C2Trap.Controller.EnableSetpointAlias();

            return base.Start();
        }

        protected override void Tick()
        {
            Valves.WtToC2F3Way = false;
            
            if (!SetValvesAndGetSuccess(EightPortValvePositions.FillMethaneIsolation, TrapValvePositions.M1M2, LoopValvePositions.Inline))
                return;

            ControlAllTraps();
            // Unlike the C2 trap transfer, no reservoir controller runs here; only pressure
            // samples go to the flow controller each tick.
            FlowController.TakeReservoirPressureSamples(PressureSensors.Reservoir.Value);

            switch (_CurrentOperation)
            {
                case CurrentOperation.Nothing:
                    // Evacuation runs unless the purge is small and the reservoir is already low.
                    // While it is in progress the tick returns and the state stays at Nothing.
                    if (IsEvacuatingReservoirNecessary())
                        if (IsEvacuatingReservoir(false))
                            return;

                    Valves.CtsEvacReservoir = false;

                    _DT = DateTime.Now;
                    _CurrentOperation = CurrentOperation.Stablizing;
                    break;

                case CurrentOperation.Stablizing:

                    // The settle time is six seconds, counted from the tick that closed the
                    // evacuation valve.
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
                    SetStatus("C2C Dry Purge Flow starting");

                    FlowController.StartFlowing(_TargetFlowRate, _TargetVolume, _StartingPVDAC, 0, PressureSensors.Reservoir.Value, PressureSensors.System.Value,
                        10);
                    _CurrentOperation = CurrentOperation.Flowing;
                    break;


                case CurrentOperation.Flowing:
                    // The flow controller recomputes the DAC, and it is written to the valve on
                    // each tick until the accumulated volume reaches the target.
                    if (FlowController.Volume < _TargetVolume)
                    {
                        Valves.ProportionalValveDAC = FlowController.GetProportionalValveDAC();

                        SetStatus($"C2C Dry Purge flowing {FlowController.VolumeStatus}");
                        break;
                    }

                    _CurrentOperation = CurrentOperation.FlowEnding;
                    break;

                case CurrentOperation.FlowEnding:
                    // Stored before FlowEnding sets the DAC to 0, so the next run starts from the
                    // last value used rather than from the configuration fallback.
                    Parameters.C2CDryPurgePVStartingDAC = Valves.ProportionalValveDAC;

                    SetStatus("C2C Dry Purge Finished");
                    FlowEnding();
                    Valves.UltraLightPurgeGas = false;
                    _CurrentOperation = CurrentOperation.Finishing;
                    break;

                case CurrentOperation.Finishing:
                    StopTimer();
                    break;
            }
        }

        private void FlowEnding()
        {
            // Records the flow as a C2C purge before Clear resets the controller, then zeroes the
            // proportional valve and stops the flow.
            FlowController.StopFlowing();

            RecordFlowRateData(FlowTypes.C2CPurge);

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
            // Heater max 0 and setpoint 25 keep the C2 trap unheated for the whole purge.
            Instrument.Instrument7200.TemperatureZones.C2Trap.Controller.SetHeaterMax(0);
            Instrument.Instrument7200.TemperatureZones.C2Trap.Controller.SetSetpoint(25);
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
            // Same rule as the other flow steps: evacuation is skipped only when the target is at
            // most 100 and the reservoir reads at most 9. For example, a volume of 50 with a
            // pressure of 8 skips it.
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
