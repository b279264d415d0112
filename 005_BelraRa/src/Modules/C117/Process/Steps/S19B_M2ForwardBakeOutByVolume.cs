/*
 * Pushes a set volume of gas forward through M1 and M2 while the bulkheads and Trap 2 are held at
 * bake out temperatures. Start picks the target volume and the starting proportional valve DAC,
 * and moves to the F1 bake position when the 7650 bake flush applies. Each Tick sets valves,
 * heaters and the GC split valve and samples reservoir pressure. It then advances one state of
 * _CurrentOperation: optional reservoir evacuation, a 6 second settle, flow start, flowing until
 * FlowController reports the target volume, flow shutdown, and finally StopTimer. A timeout stops
 * the flow, closes valves and reports pressures and voltages.
 */
using Belrador.SL2.Controllers;
using Belrador.SL2.Models.Base;
using BelraRa.Infrastructure.Constants;
using BelraRa.Infrastructure.Enums;
using BelraRa.Infrastructure.Extensions;
using BelraRa.Modules.C117.Process.Parameters;
using BelraRa.Modules.Shared.Process;
using BelraRa.Models.Core.Base;
using System;
using Belrador.IMS.Enums;

namespace BelraRa.Modules.C117.Process.Steps
{
    /// <summary>
    /// Bake out the system after a sample has been put into the system
    /// </summary>
    internal sealed class S19B_M2ForwardBakeOutByVolume : C117StepBase
    {
        #region Variables

        /// <summary>
        /// Time the Stablizing state began; each Tick compares against it to allow 6 seconds.
        /// </summary>
        private DateTime _DT;
        /// <summary>
        /// Tick's state; it starts as Nothing, the enum default, and Tick only moves it forward one
        /// state at a time.
        /// </summary>
        private CurrentOperation _CurrentOperation;

        /// <summary>
        /// Flow rate handed to FlowController, set to 10 in Start.
        /// </summary>
        private double _TargetFlowRate;
        private double _TargetVolume;
        /// <summary>
        /// Proportional valve DAC the flow begins from, chosen in Start and passed to StartFlowing.
        /// </summary>
        private byte _StartingPVDAC;
        #endregion

        #region Constructors

        public S19B_M2ForwardBakeOutByVolume(CoreBase core, C117Parameters parameters) : base(core, parameters, "19B")
        {
            GroupId = "19"; 
        }
        #endregion

        #region Methods

        protected override bool Finish()
        {
            RecordEndOfStepData();

            Valves.TurnOffAllValves();

            return base.Finish();
        }

        protected override void OnTimeOut()
        {
            base.OnTimeOut();

            if (Instrument.Instrument7650.IsCommunicating)
                Instrument.Instrument7650.Valves.LoopValve = false;

            // FlowEnding runs before Finish, so the flow controller is stopped and the DAC zeroed
            // before all valves are closed.
            FlowEnding();
            Finish();

            // The error text ends with the stream, trap and loop voltage readings, after the
            // system and reservoir pressures formatted to two decimals.
            string s = "SSV: " + VoltageSensors.Stream.Value + " TV: " + VoltageSensors.Trap.Value + " LV: " + VoltageSensors.Loop.Value;
            SetError("Forward Bake Timed Out. End Sys: " + PressureSensors.System.Value.ToString("N2") + ". End Res:" + PressureSensors.Reservoir.Value.ToString("N2") + ". " + s, true);

        }
        #endregion
        
        #region Start/Finish

        protected override bool Start()
        {
            _TargetFlowRate = 10;
            _TargetVolume = Method.M2ForwardBakeVolume;

            // A stored value of 0 falls back to the configuration's M1M2FlowPVStartingDAC; any
            // other stored value, e.g. 120, is used as is.
            if (Parameters.M1M2PVStartingDAC == 0)
                _StartingPVDAC = Parameters.Configuration.M1M2FlowPVStartingDAC;
            else
                _StartingPVDAC = Parameters.M1M2PVStartingDAC;

            // base.Start runs before the F1 bake move, so its result is returned only when that
            // move succeeds or is not needed; a failed move returns false even if base.Start
            // succeeded.
            bool success = base.Start();

            //check if the configuration has the flush enabled and the this sample uses the 7650
            if ((Parameters.Configuration.Is7650F1BakeFlushEnabled) && (GetIs7650Sample()))
            {
                bool isStateChanged = GotoF1BakePosition();
                if (isStateChanged)
                {
                    Instrument.Instrument7650.Valves.LoopValve = true;

                    return success;
                }
                else
                    return isStateChanged;
            }
            else
                return success;
        }
        #endregion

        #region Control
        protected override void Tick()
        {
            // Uses the same condition as Start, so the eight-port valve takes the Flush position
            // only in the case where Start moved to the F1 bake position.
            if ((Parameters.Configuration.Is7650F1BakeFlushEnabled) && (GetIs7650Sample()))
            {
                if (!SetValvesAndGetSuccess(EightPortValvePositions.Flush, TrapValvePositions.M1M2, LoopValvePositions.Flush))
                    return;
            }
            else
            {
                if (!SetValvesAndGetSuccess(EightPortValvePositions.M1Desorb_M2Desorb, TrapValvePositions.M1M2, LoopValvePositions.Flush))
                    return;
            }


            ControlAllTraps();
            ControlGCSplitValve();
            TurnOffAllFans();

            Instrument.Instrument7200.TemperatureZones.M1BulkHead.Controller.SetHeaterMax(255);
            Instrument.Instrument7200.TemperatureZones.M1BulkHead.Controller.SetSetpoint(Method.BulkHead1BakeOutTemperature);

            Instrument.Instrument7200.TemperatureZones.M2BulkHead.Controller.SetHeaterMax(255);
            Instrument.Instrument7200.TemperatureZones.M2BulkHead.Controller.SetSetpoint(Method.BulkHead2BakeOutTemperature);

            // Reservoir pressure is sampled on every Tick that passes the valve check, whatever
            // the current state.
            FlowController.TakeReservoirPressureSamples(PressureSensors.Reservoir.Value);

            switch (_CurrentOperation)
            {
                case CurrentOperation.Nothing:

                    // Evacuation is skipped only for a small volume with a low reservoir pressure;
                    // while evacuation is still running, the Tick returns and this state is tried
                    // again next time.
                    if (IsEvacuatingReservoirNecessary())
                    {
                        if (IsEvacuatingReservoir(false))
                            return;
                    }

                    Valves.CtsEvacReservoir = false;
                    _DT = DateTime.Now;
                    _CurrentOperation = CurrentOperation.Stablizing;

                    break;
                case CurrentOperation.Stablizing:
                    // Example: if the stamp is taken at t=0 s, Ticks at 2 s and 5.9 s show
                    // "Stabilizing", and the first Tick at 6 s or later moves to FlowStarting.
                    if (DateTime.Now.Subtract(_DT).TotalSeconds < 6)
                        SetStatus("Stabilizing");
                    else
                        _CurrentOperation = CurrentOperation.FlowStarting;

                    break;
                case CurrentOperation.FlowStarting:
                    Valves.M1DesorbIn = true;
                    StartFlow();

                    SetStatus("Flow starting");
                    // The starting DAC and the current reservoir and system pressures seed the
                    // controller for this run.
                    FlowController.StartFlowing(_TargetFlowRate, _TargetVolume, _StartingPVDAC, 0, PressureSensors.Reservoir.Value, PressureSensors.System.Value, 3);

                    _CurrentOperation = CurrentOperation.Flowing;
                    break;
                case CurrentOperation.Flowing:
                    // The proportional valve gets a fresh DAC from FlowController on each Tick
                    // until the measured volume reaches the target.
                    if (FlowController.Volume < _TargetVolume)
                    {
                        Valves.ProportionalValveDAC = FlowController.GetProportionalValveDAC();

                        SetStatus("M2 Forward Baking " + FlowController.VolumeStatus);
                    }
                    else
                        _CurrentOperation = CurrentOperation.FlowEnding;

                    break;
                case CurrentOperation.FlowEnding:
                    // The ending DAC is saved before FlowEnding zeroes ProportionalValveDAC;
                    // swapping these steps would store 0.
                    Parameters.M1M2PVEndingDAC = Valves.ProportionalValveDAC;
                    SetStatus("M2 Forward Bakeout Finished");

                    FlowEnding();

                    Valves.M1DesorbIn = false;

                    _CurrentOperation = CurrentOperation.Finishing;

                    break;
                case CurrentOperation.Finishing:

                    // Reached only after every earlier state has run, at least one Tick after flow
                    // shutdown.
                    StopTimer();

                    break;
            }
        }

        /// <summary>
        /// Stops and clears the flow controller, zeroes the proportional valve and calls StopFlow;
        /// used both at the normal end of flow and on timeout.
        /// </summary>
        private void FlowEnding()
        {
            FlowController.StopFlowing();
            FlowController.Clear();
            Valves.ProportionalValveDAC = 0;

            StopFlow();
        }

        private void ControlGCSplitValve()
        {
            // If no post-injection movement time is recorded, or the PCS post-injection split is
            // disabled, GCSplitValve and C2ResEvac are left as they are.
            if (Parameters.PostInjectionM1M2Movement != null)
            {
                if (Method.IsPCSPostInjectionSplitEnabled)
                {
                    DateTime currTime = DateTime.Now;
                    // Example: a movement recorded 12 seconds ago opens both valves; at 30 seconds
                    // or more both close again.
                    if (currTime.Subtract(Parameters.PostInjectionM1M2Movement.Value).TotalSeconds < 30)
                    {
                        Valves.GCSplitValve = true;
                        Valves.C2ResEvac = true;
                    }
                    else
                    {
                        Valves.GCSplitValve = false;
                        Valves.C2ResEvac = false;
                    }
                }
            }
        }

        private bool IsEvacuatingReservoirNecessary()
        {
            // Example: a target of 100 with a reservoir reading of 8 skips evacuation; a target of
            // 150, or a reservoir reading of 10, needs it.
            if ((_TargetVolume <= 100) && (PressureSensors.Reservoir.Value <= 9))
            {
                return false;
            }
            return true;
        }
        #endregion

        #region CSV
        protected override void UpdateCSVStepValues()
        {
        }
        #endregion

        #region Heater Control

        protected override void ControlC2FTrap()
        {
            ControlC2FTrap(25, 0, TrapControlFanState.On, TrapControlSplitValveState.On);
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
            // Trap 2 fan is off and its heater runs at the Trap 2 bake out temperature with a
            // maximum of 255.
            Fans.Fan2 = false;

            Instrument.Instrument7200.TemperatureZones.Trap2.Controller.SetHeaterMax(255);
            Instrument.Instrument7200.TemperatureZones.Trap2.Controller.SetSetpoint(Method.Trap2BakeOutTemperature);
        }

        protected override void ControlWaterTrap()
        {
            ControlWaterTrap(Method.WaterTrapTrappingTemperature, 25, TrapControlFanState.On, TrapControlSplitValveState.Off);
        }
        #endregion

        #region Enums
        private enum CurrentOperation
        {
            Nothing, Preflush, Stablizing, FlowStarting, Flowing, FlowEnding, Finishing
        }
        #endregion
    }
}
