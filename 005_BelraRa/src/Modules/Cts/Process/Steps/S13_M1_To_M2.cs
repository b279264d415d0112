/*
 * Transfers sample from M1 to M2 by desorbing trap 1 and flowing the method's M1M2 volume at its
 * trapping flow rate, using the same state machine shape as the cool purge. Each tick reapplies
 * valves and all heaters, and trap 1 switches from a mid-ramp setpoint to its desorb setpoint once
 * more than 15 cc has flowed. Nothing further happens until the M1 bulkhead is within 10 degrees
 * of its desorb setpoint. Start chooses the starting proportional valve DAC. The FlowEnding state
 * saves the final DAC to the shared parameters and closes M1 before the timer stops.
 */
using System;
using Belrador.IMS.Enums;
using BelraRa.Data.Enums;
using BelraRa.Infrastructure.Enums;
using BelraRa.Models.Core.Base;
using BelraRa.Modules.Cts.Process.Parameters;

namespace BelraRa.Modules.Cts.Process.Steps
{
    internal sealed class S13_M1_To_M2 : CtsStepBase
    {
        #region Constructors

        public S13_M1_To_M2(CoreBase core, CtsParameters parameters)
            : base(core, parameters, "13A")
        {
            // The step's own id is 13A, while it reports under group 13.
            GroupId = "13";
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

        private CurrentOperation _CurrentOperation;
        private DateTime _DT;
        private byte _StartingPVDAC;
        private double _TargetFlowRate;
        private double _TargetVolume;
        /// <summary>
        /// Flowed volume in cc above which trap 1 switches from the mid-ramp setpoint to the desorb
        /// setpoint.
        /// </summary>
        private const double DESORB_STAGE_1_END_VOLUME_CC = 15;

        #endregion Fields

        #region Methods

        protected override bool Finish()
        {
            RecordEndOfStepData();
            // QAQC gets the method's M1M2 temperature truncated to an integer; for example, 45.7
            // is recorded as 45.
            QAQCModel.ZoneTemperature.M2Setpoint = (int)Method.Trap2M1M2Temperature;
            Valves.TurnOffAllValves();
            return base.Finish();
        }

        protected override bool Start()
        {
            _TargetFlowRate = Method.M1M2TrappingFlowRate;
            _TargetVolume = Method.M1M2Volume;

            // A stored starting DAC of 0 falls back to the configuration's value; any non-zero
            // stored value is used as it is.
            if (Parameters.M1M2PVStartingDAC  == 0)
                _StartingPVDAC = Parameters.Configuration.M1M2FlowPVStartingDAC; 
            else _StartingPVDAC = Parameters.M1M2PVStartingDAC;

            return base.Start();
        }

        protected override void OnTimeOut()
        {
            base.OnTimeOut();
            // Flow is stopped and its rate data recorded before Finish turns off all valves.
            FlowEnding();
            Finish();
            var voltages = "SSV: " + VoltageSensors.Stream.Value + " TV: " +
            VoltageSensors.Trap.Value + " LV: " + VoltageSensors.Loop.Value;

            SetError("M1M2 Timed Out. End Sys: " +
                    PressureSensors.System.Value.ToString("N2") + ". End Res:" +
                    PressureSensors.Reservoir.Value.ToString("N2") + ". " +
                    voltages, true);
        }

        protected override void Tick()
        {
            Valves.M1DesorbIn = true; //closed M1 bottom
            if (!SetValvesAndGetSuccess(EightPortValvePositions.RotaryValveBlockM1M2,
                TrapValvePositions.M1M2, LoopValvePositions.Inline)) return;

            // Runs on every tick before the bulkhead check, so trap 1 keeps heating while the step
            // waits for the bulkhead.
            ControlTrap1();

            ControlHeater2(Method.Trap2M1M2Temperature);

            Instrument.Instrument7200.TemperatureZones.M1BulkHead.Controller.SetHeaterMax(127);
            Instrument.Instrument7200.TemperatureZones.M1BulkHead.Controller.SetSetpoint(Method.BulkHead1DesorbTemperature);
            Instrument.Instrument7200.TemperatureZones.BackRotary.Controller.SetHeaterMax(255);
            Instrument.Instrument7200.TemperatureZones.BackRotary.Controller.SetSetpoint(Method.RotaryValveBlockM1M2Temperature);
            Instrument.Instrument7200.TemperatureZones.FrontRotary.Controller.SetHeaterMax(255);
            Instrument.Instrument7200.TemperatureZones.FrontRotary.Controller.SetSetpoint(Method.RotaryValveBlockM1M2Temperature);

            // Example: a desorb setpoint of 200 holds the flow states until the M1 bulkhead reads
            // 190 or more. The valves and heaters above are still reapplied on each waiting tick.
            if (Method.BulkHead1DesorbTemperature - 10 > Instrument.Instrument7200.TemperatureZones.M1BulkHead.Value)
            {
                SetStatus("Waiting for M1 Bulkhead");
                return;
            }

            // Pressure samples are taken only once the bulkhead is ready, so none are fed in while
            // the step waits.
            FlowController.TakeReservoirPressureSamples(PressureSensors.Reservoir.Value);

            switch (_CurrentOperation)
            {
                case CurrentOperation.Nothing:
                    if (IsEvacuatingReservoirNecessary() && IsEvacuatingReservoir(false)) // if not done yet - returns true
                        return;//if the evac is not done yet, finish the tick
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
                    Valves.M1DesorbIn = true;

                    StartFlow(); // opens stream, propvalve and starts the secondary propvalve PFD loop
                    SetStatus("Flow starting");
                    // Same call as the cool purge, but with the method's rate and volume, the
                    // chosen starting DAC and a last argument of 3.
                    FlowController.StartFlowing(_TargetFlowRate, _TargetVolume, _StartingPVDAC,
                        0, PressureSensors.Reservoir.Value, PressureSensors.System.Value, 3);
                    _CurrentOperation = CurrentOperation.Flowing;
                    return;

                case CurrentOperation.Flowing:
                    if (FlowController.Volume < _TargetVolume)
                    {
                        Valves.ProportionalValveDAC = FlowController.GetProportionalValveDAC();
                        SetStatus($"M1 M2 Transfer {FlowController.VolumeStatus}");
                        return;
                    }
                    _CurrentOperation = CurrentOperation.FlowEnding;
                    return;

                case CurrentOperation.FlowEnding:
                    // Saved before FlowEnding zeroes the valve, so the value kept is the last DAC
                    // the flow controller set.
                    Parameters.M1M2PVEndingDAC = Valves.ProportionalValveDAC;
                    SetStatus("M1 M2 Transfer Finished");
                    FlowEnding(); // stops flow recording for TGSV
                    Valves.M1DesorbIn = false;// close M1 top to open again when M2 is going to have M1 transfer
                    _CurrentOperation = CurrentOperation.Finishing;
                    return;

                case CurrentOperation.Finishing:
                    break;
            }
            // Reached from Finishing after M1 has been closed. Trap 2 moves to 10 below the M1M2
            // temperature and the M1 bulkhead to its M2 preheat setpoint before the timer stops.
            ControlHeater2(Method.Trap2M1M2Temperature - 10, 10, -3, 1);
            Instrument.Instrument7200.TemperatureZones.M1BulkHead.Controller.SetSetpoint(Method.BulkHead1M2PreheatTemperature);
            StopTimer();
        }

        /// <summary>
        /// Shared by the FlowEnding state and OnTimeOut. Flow rate data is recorded as M1M2 between
        /// stopping and clearing the flow controller.
        /// </summary>
        private void FlowEnding()
        {
            FlowController.StopFlowing();
            RecordFlowRateData(FlowTypes.M1M2);
            FlowController.Clear();
            Valves.ProportionalValveDAC = 0;
            StopFlow(); // closes the TGSV
        }

        private void ControlTrap1()
        {
            Fans.Fan1 = false; // close fan 1 ( trap fan)

            Instrument.Instrument7200.TemperatureZones.Trap1.Controller.SetHeaterMax(255);
            // Example: at 10 cc trap 1 is set to the mid-ramp temperature, and at 15.1 cc it
            // switches to the desorb temperature. Exactly 15 cc still uses mid-ramp.
            if (FlowController.Volume > DESORB_STAGE_1_END_VOLUME_CC)
                Instrument.Instrument7200.TemperatureZones.Trap1.Controller.SetSetpoint(Method.Trap1DesorbTemperature);
            else Instrument.Instrument7200.TemperatureZones.Trap1.Controller.SetSetpoint(Method.M1MidRampTemperature);
        }

        /// <summary>
        /// Same rule as in the cool purge: evacuation is skipped only for a target of at most 100
        /// with the reservoir at or below 9.
        /// </summary>
        private bool IsEvacuatingReservoirNecessary()
        {
            if (_TargetVolume <= 100 && PressureSensors.Reservoir.Value <= 9) return false;
            return true;
        }

        #endregion Methods
    }
}
