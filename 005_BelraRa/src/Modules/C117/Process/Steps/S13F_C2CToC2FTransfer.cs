/*
 * Transfers from C2C to C2F by metered flow until the flow controller's volume reaches the
 * method's C2C transfer volume. The water trap is heated to its desorb temperature and the C2F
 * trap is held at its trapping temperature. Tick runs the same state machine as the other flow
 * steps: optional reservoir evacuation, a six-second settle, purge gas and flow start, a DAC
 * update on each tick, then stop and record. The water trap setpoint is written directly, without
 * alias mode. Finish turns the valves off through Valves.TurnOffAllValves instead of the
 * parameterized helper.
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
    internal sealed class S13F_C2CToC2FTransfer : C117StepBase
    {
        private CurrentOperation _CurrentOperation;
        private DateTime _DT;
        private byte _StartingPVDAC;
        private double _TargetFlowRate;
        private double _TargetVolume;

        public S13F_C2CToC2FTransfer(CoreBase core, C117Parameters parameters)
            : base(core, parameters, "13F")
        {
            Description = "C2C to C2F Transfer";
        }

        protected override void UpdateCSVStepValues()
        {
            UpdateCSVItem("C2F", $"{C2FStates.Trapping}");
            UpdateCSVItem("WaterTrap", $"{TemperatureZoneAliases.Desorb}");
            UpdateCSVItem("CtsResIsoValve", "ctrl");
            UpdateCSVItem("CtsEvacReservoir", "ctrl");
            UpdateCSVItem("UltraLightPurgeGas", "ctrl");
        }

        protected override bool Finish()
        {
            RecordEndOfStepData();
            Valves.TurnOffAllValves();
            return base.Finish();
        }

        protected override bool Start()
        {
            _TargetFlowRate = Method.C2CTransferFlowRate;
            _TargetVolume = Method.C2CTransferVolume;
            // Reads and writes C2CDryPurgePVStartingDAC, the parameter the dry purge step also
            // keeps, so whichever of the two ran last sets the other's starting DAC. Zero falls
            // back to the configuration's C2FC2S starting DAC.
            _StartingPVDAC = Parameters.C2CDryPurgePVStartingDAC == 0 ? Parameters.Configuration.C2FC2SFlowPVStartingDAC : Parameters.C2CDryPurgePVStartingDAC;

            return base.Start();
        }

        protected override void Tick()
        {
            // Cleared on every tick, before the valve check and whatever its result.
            Valves.WtToC2F3Way = false;
            
            if (!SetValvesAndGetSuccess(EightPortValvePositions.FillMethaneIsolation, TrapValvePositions.M1M2, LoopValvePositions.Inline))
                return;

            ControlAllTraps();
            // No reservoir controller runs in this step; the flow controller only receives the
            // pressure samples.
            FlowController.TakeReservoirPressureSamples(PressureSensors.Reservoir.Value);

            switch (_CurrentOperation)
            {
                case CurrentOperation.Nothing:
                    // While IsEvacuatingReservoir reports that evacuation is still going on, the
                    // tick returns and the state stays at Nothing.
                    if (IsEvacuatingReservoirNecessary())
                        if (IsEvacuatingReservoir(false))
                            return;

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

                    // Reservoir and system pressures are read once here, when the flow starts
                    // after the settle period. They are passed along with the rate, volume and
                    // starting DAC.
                    FlowController.StartFlowing(_TargetFlowRate, _TargetVolume, _StartingPVDAC, 0, PressureSensors.Reservoir.Value, PressureSensors.System.Value,
                        10);
                    _CurrentOperation = CurrentOperation.Flowing;
                    break;


                case CurrentOperation.Flowing:
                    // Reaching the target only switches the state; the flow is stopped on the next
                    // tick by FlowEnding.
                    if (FlowController.Volume < _TargetVolume)
                    {
                        Valves.ProportionalValveDAC = FlowController.GetProportionalValveDAC();

                        SetStatus($"C2F to C2S Transfer {FlowController.VolumeStatus}");
                        break;
                    }

                    _CurrentOperation = CurrentOperation.FlowEnding;
                    break;

                case CurrentOperation.FlowEnding:
                    // Saved before FlowEnding zeroes the DAC. Storing it afterwards would save 0
                    // and force the configuration fallback next time.
                    Parameters.C2CDryPurgePVStartingDAC = Valves.ProportionalValveDAC;

                    SetStatus("C2F to C2S Transfer Finished");
                    FlowEnding();
                    Valves.UltraLightPurgeGas = false;
                    _CurrentOperation = CurrentOperation.Finishing;
                    break;

                case CurrentOperation.Finishing:
                    StopTimer();
                    break;
            }
        }

        protected override void ControlC2FTrap()
        {
            ControlC2FTrap(Method.C2FTrappingTemperature, 25, 3, -1);
        }

        protected override void ControlWaterTrap()
        {
            Instrument.Instrument7200.Fans.WaterTrapFan = false;
            Instrument.Instrument7200.TemperatureZones.WaterTrap.Controller.SetHeaterMax(200);
            // The setpoint is the desorb temperature with no offset, at heater max 200 and with
            // the fan off.
            Instrument.Instrument7200.TemperatureZones.WaterTrap.Controller.SetSetpoint(Method.WaterTrapDesorbTemperature);
        }

        protected override void ControlC2Trap()
        {
            Fans.C2TrapFan = false;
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

        private void FlowEnding()
        {
            // Records the flow as C2CToC2F before Clear resets the controller, then closes the
            // proportional valve and stops the flow.
            FlowController.StopFlowing();

            RecordFlowRateData(FlowTypes.C2CToC2F);

            FlowController.Clear();

            Valves.ProportionalValveDAC = 0;
            StopFlow();
        }

        private bool IsEvacuatingReservoirNecessary()
        {
            // False only for a target of at most 100 with the reservoir at most 9. For example,
            // 100 and 9 skip evacuation, while a target of 101 requires it.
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
