/*
 * Flushes a metered volume of sweep/purge gas through the traps. Start latches the method's flush
 * volume and moves to the flush position when it is nonzero. Each Tick re-asserts the valves,
 * preheats the M1 bulkhead, controls the traps and advances a state machine: it optionally
 * evacuates the reservoir, waits six seconds, starts the flow controller and drives the
 * proportional valve until the volume is reached, then ends the flow and stops the timer.
 * FlowEnding saves the last valve DAC in Parameters.HeliumDAC, which FlowStarting reads as the
 * starting DAC for a later flow. A 120-minute time-out ends the flow and raises a fatal error.
 */
using System;
using Belrador.IMS.Enums;
using BelraRa.Infrastructure.Enums;
using BelraRa.Models.Core.Base;
using BelraRa.Modules.C117.Process.Parameters;

namespace BelraRa.Modules.C117.Process.Steps
{
    internal sealed class S11A_HeliumTrap : C117StepBase
    {
        #region Enumerations

        /// <summary>
        /// States of the Tick machine, run in the order Nothing, Stablizing, FlowStarting, Flowing,
        /// FlowEnding, Finishing.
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

        #endregion

        #region Fields

        private CurrentOperation _CurrentOperation;
        private DateTime _DT;
        private byte _StartingPVDac;
        private double _TargetFlowRate;
        private double _TargetVolume;
        /// <summary>
        /// Stays 0.0 and is passed to StartFlowing in the argument where S09_SampleTrap passes its
        /// predicted volume.
        /// </summary>
        private double _TotalVolumeOffset;


        #endregion

        #region Initialization

        public S11A_HeliumTrap(CoreBase core, C117Parameters parameters) : base(core, parameters, "11A")
        {
            Description = "Sweep/Purge Gas Flush";

            // The base time-out is set to 120 minutes and handled in OnTimeOut.
            TimeOutMinutes = 120;
            _TotalVolumeOffset = 0.0;
        }

        #endregion

        #region Logic

        protected override void UpdateCSVStepValues()
        {
            UpdateCSVItem("Duration", "Until target volume reached");
            
            
            UpdateCSV_IMSValvePositions(EightPortValvePositions.MFCM2, TrapValvePositions.M2M3,LoopValvePositions.Inline);
            UpdateCSVItem("M1BulkHead", $"{BulkHeadStates.Preheat}");
            UpdateCSVItem("CtsEvacControlValve",ConvertTrueFalseToOnOff(false));
            UpdateCSVItem("CtsEvacReservoir", "ctrl");
            UpdateCSVItem("CtsResIsoValve", "ctrl");
            
        }

        protected override bool Finish()
        {
            RecordEndOfStepData();


            TurnOffAllValves(false, true, true);
            EnableCarrierBypassValve();
            
            return base.Finish();
        }

        protected override void ControlTrap1()
        {
            ControlHeater1(Method.Trap1TrappingTemperature, 25);
        }

        protected override void ControlTrap2()
        {
            ControlHeater2(Method.Trap2TrappingTemperature, 25);
        }

        protected override void ControlC2Trap()
        {
            ControlC2Trap(Method.C2TrappingTemperature, 65);
        }

        protected override void ControlC2FTrap()
        {
            ControlC2FTrap(Method.C2FTrappingTemperature, 25);
        }

        protected override void ControlWaterTrap()
        {
            ControlWaterTrap(Method.WaterTrapTrappingTemperature, 25);
        }

        /// <summary>
        /// Stops the flow, saves its data and the helium DAC before Finish, then reports the final
        /// pressures and voltages as a fatal error.
        /// </summary>
        protected override void OnTimeOut()
        {
            base.OnTimeOut();


            FlowEnding();
            Finish();
            var temp = $"SSV: {VoltageSensors.Stream.Value} TV: {VoltageSensors.Trap.Value} LV: {VoltageSensors.Loop.Value}";
            SetError(string.Format("Flush Timed Out. End Sys: {0}. End Res:{1}. {2}",PressureSensors.System.Value.ToString("N2"), PressureSensors.Reservoir.Value.ToString("N2"), temp), true);
        }

        /// <summary>
        /// base.Start always runs first; a zero flush volume skips positioning and Tick stops the
        /// timer on its first call, while a failed move returns false.
        /// </summary>
        protected override bool Start()
        {
            var success = base.Start();

            _TargetVolume = Method.FlushVolume;
            if (_TargetVolume == 0) return success;


            if (!GotoFlushPosition())
                    return false;
            return success;
        }

        protected override void Tick()
        {
            if (Method.FlushVolume == 0)
            {
                StopTimer();
                return;
            }


            EnableCarrierBypassValve();

            if (!SetFlushPosition())
                return;

            // The M1 bulkhead setpoint and heater maximum are re-sent on every tick that gets past
            // the valve check.
            Instrument.Instrument7200.TemperatureZones.M1BulkHead.Controller.SetSetpoint(Method.BulkHead1PreheatTemperature);
            Instrument.Instrument7200.TemperatureZones.M1BulkHead.Controller.SetHeaterMax(255);


            ControlAllTraps();
            FlowController.TakeReservoirPressureSamples(PressureSensors.Reservoir.Value);

            switch (_CurrentOperation)
            {
                case CurrentOperation.Nothing:
                   
                        // Evacuation is skipped only when the target is at most 100 and the
                        // reservoir at most 8.0, for example 80 at 6.0; while evacuation is in
                        // progress the tick returns and stays in Nothing.
                        if (IsEvacuatingReservoirNecessary())

                            if (IsEvacuatingReservoir(false))
                                return;

                        Valves.CtsEvacReservoir = false;

                        _DT = DateTime.Now;
                        _CurrentOperation = CurrentOperation.Stablizing;
                    break;

                case CurrentOperation.Stablizing:
                    if (DateTime.Now.Subtract(_DT).TotalSeconds <  6.0)
                    {
                        SetStatus("Stabilizing");
                        break;
                    }

                    _CurrentOperation = CurrentOperation.FlowStarting;
                    break;

                case CurrentOperation.FlowStarting:
                    // Targets under 40 flow at a fixed 20; larger ones use the method's flush
                    // trapping rate.
                    if (_TargetVolume < 40)
                        _TargetFlowRate = 20;
                    else
                        _TargetFlowRate = Method.FlushTrappingFlowRate;

                    // _StartingPVDac is 0 on the first pass, so any positive HeliumDAC saved by an
                    // earlier FlowEnding is used, for example 90; otherwise the configured helium
                    // starting DAC is used.
                    if (Parameters.HeliumDAC > 0 && Parameters.HeliumDAC > _StartingPVDac)
                        _StartingPVDac = Parameters.HeliumDAC;
                    else
                         _StartingPVDac = Parameters.Configuration.HeliumFlowPVStartingDAC;

                    StartFlow();
                    SetStatus("Flow starting");
                    FlowController.StartFlowing(_TargetFlowRate, _TargetVolume, _StartingPVDac,
                        _TotalVolumeOffset, PressureSensors.Reservoir.Value, PressureSensors.System.Value, 10);
                    _CurrentOperation = CurrentOperation.Flowing;
                    break;

                case CurrentOperation.Flowing:
                    // Only the controller's Volume is compared here, and the status shows its
                    // VolumeStatus text.
                    if (FlowController.Volume < _TargetVolume)
                    {
                        Valves.ProportionalValveDAC = FlowController.GetProportionalValveDAC();
                        SetStatus($"Sweep/Purge Gas Flowing {FlowController.VolumeStatus}");
                        break;
                    }

                    _CurrentOperation = CurrentOperation.FlowEnding;
                    break;

                case CurrentOperation.FlowEnding:
                    SetStatus("Sweep/Purge Gas Finished Flowing");
                    FlowEnding();

                    _CurrentOperation = CurrentOperation.Finishing;
                    break;

                case CurrentOperation.Finishing:

                    StopTimer();
                    break;
            }
        }

        #endregion

        #region Helpers

        private bool DefaultFlushPosition()
        {
            return SetValvesAndGetSuccess(EightPortValvePositions.MFCM2, TrapValvePositions.M2M3,LoopValvePositions.Inline);
        }


        /// <summary>
        /// The current DAC is copied to Parameters.HeliumDAC before it is zeroed, so the next
        /// FlowStarting can begin at the level this flow ended at.
        /// </summary>
        private void FlowEnding()
        {
            FlowController.StopFlowing();
            RecordFlowRateData(Data.Enums.FlowTypes.Flush);
            FlowController.Clear();

            Parameters.HeliumDAC = Valves.ProportionalValveDAC;
            Valves.ProportionalValveDAC = 0;
            StopFlow();
        }

        private bool IsEvacuatingReservoirNecessary()
        {
            if (_TargetVolume <= 100 && PressureSensors.Reservoir.Value <= 8.0) return false;

            return true;
        }

        /// <summary>
        /// With a nonzero flush volume, a 7650 or 7410 sample takes the stream from MFCM5 and every
        /// other case uses MFCM2; unlike S10_HeliumFlush, the traps are set to M2M3.
        /// </summary>
        private bool SetFlushPosition()
        {
            if (Method.FlushVolume > 0)
            {
                if (GetIs7650Sample())
                    return SetValvesAndGetSuccess(EightPortValvePositions.MFCM5, TrapValvePositions.M2M3,
                        LoopValvePositions.Inline);


                if (GetIs7410Sample())
                    return SetValvesAndGetSuccess(EightPortValvePositions.MFCM5, TrapValvePositions.M2M3,
                        LoopValvePositions.Inline);

                return DefaultFlushPosition();
            }
            return DefaultFlushPosition();
        }



        #endregion
    }
}
