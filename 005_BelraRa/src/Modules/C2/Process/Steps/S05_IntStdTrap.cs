/*
 * Traps a set volume of internal standard. Start reads the target volume from the sequence item,
 * and each call to Tick, once the valves are inline and at M2M3, moves a state machine forward:
 * wait for reservoir evacuation, settle for 6 seconds, start metered flow, feed the flow
 * controller's proportional valve DAC to the valve until the target volume is reached, then end
 * the flow and stop the timer. FlowEnding stores the last valve DAC in Parameters.IntStdDAC, and a
 * later FlowStarting uses it as the starting DAC when it is nonzero and above the current starting
 * value. A 15 minute timeout ends the flow and reports pressures and valve voltages.
 */
using BelraRa.Modules.C2.Process.Parameters;
using BelraRa.Models.Core.Base;
using BelraRa.Infrastructure.Enums;
using BelraRa.Infrastructure.Utils;
using BelraRa.Data.Enums;
using System;
using BelraRa.Infrastructure.Extensions;
using Belrador.IMS.Enums;
using System.Threading;
//*************************************************//
namespace BelraRa.Modules.C2.Process.Steps
{
    #pragma warning disable 108, 1591
    //****************************************************************************//
    internal sealed class S05_IntStdTrap : C2StepBase
    {
        #region Definitions

        /// <summary>
        /// States of the Tick state machine; each case sets at most one next state and breaks, so
        /// one call advances at most one state.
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

        #endregion Definitions
        
        /// <summary>
        /// Starts at Nothing, the enum default, in a new instance.
        /// </summary>
        private CurrentOperation _CurrentOperation;
        /// <summary>
        /// Set when the reservoir evacuation valve is closed; Stablizing measures its 6 second wait
        /// from here.
        /// </summary>
        private DateTime _DT;
        private byte _StartingPVDac;
        private double _TargetFlowRate;
        private double _TargetVolume;
        /// <summary>
        /// Volume credited by the pressure compensation calculation; it stays 0 in a new instance
        /// when compensation is disabled and is passed to the flow controller as it stands.
        /// </summary>
        private double _TotalVolumeOffset;
        /// <summary>
        /// Counts ticks in Flowing with a flow rate above 40; it is reset in Start and after each
        /// flow reset.
        /// </summary>
        private double _OverDACCount;

        public S05_IntStdTrap(CoreBase core, C2Parameters parameters) : base(core, parameters, "5")
        {
            GroupId = "5";
            Description = "Trap Int Std";
            /* Adjusting Timeout from 10m to 15m due to certain sample temps taking longer that expected to get to VBKG */
            TimeOutMinutes = 15;
        }

        #region Private/Protected Methods

        protected override void UpdateCSVStepValues()
        {
            UpdateCSVItem("Duration", "Until target volume reached");
            UpdateCSVItem("CtsEvacControlValve", ConvertTrueFalseToOnOff(false));
            UpdateCSVItem("CtsResIsoValve", "ctrl");
            UpdateCSVItem("CtsPumpIsoValve", "ctrl");
        }

        protected override bool Finish()
        {
            RecordEndOfStepData();
            TurnOffAllValves();
            return base.Finish();
        }

        /// <summary>
        /// The base handler runs first; FlowEnding then stops the flow and saves the valve DAC
        /// reached so far for the next run, and Finish turns the valves off before the error is
        /// raised.
        /// </summary>
        protected override void OnTimeOut()
        {
            base.OnTimeOut();

            FlowEnding();
            Finish();

            // Stream, trap and loop sensor voltages are added to the error so the end state of the
            // valves is visible.
            var error = string.Format("SSV: {0} TV: {1} LV: {2}", VoltageSensors.Stream.Value, VoltageSensors.Trap.Value, VoltageSensors.Loop.Value);

            SetError(string.Format("Int. Std. Timed Out. End Sys: {0}. End Res:{1}. {2}", PressureSensors.System.Value.ToString("N2"), PressureSensors.Reservoir.Value.ToString("N2"), error));
        }

        protected override bool Start()
        {
            // The target comes from the sequence item, so each run uses its own volume.
            _TargetVolume = SequenceItem.IntStdVolume;
            _OverDACCount = 0;

            return base.Start();
        }

        protected override void Tick()
        {
            Valves.C2FCarrier = true; /* C2F -  carrier helium */

            if (!SetValvesAndGetSuccess(EightPortValvePositions.Inline, TrapValvePositions.M2M3, LoopValvePositions.Inline))
                return;

            ControlAllTraps();
            // Reservoir pressure is sampled on every tick that gets past the valve check, in every
            // state, not only while flowing.
            FlowController.TakeReservoirPressureSamples(PressureSensors.Reservoir.Value);

            switch (_CurrentOperation)
            {
                case CurrentOperation.Nothing:
                    // While IsEvacuatingReservoir returns true the tick returns and the state
                    // stays at Nothing.
                    if (IsEvacuatingReservoir())
                        return;

                    Valves.CtsEvacReservoir = false;
                    _DT = DateTime.Now;
                    _CurrentOperation = CurrentOperation.Stablizing;
                    break;

                case CurrentOperation.Stablizing:
                    // Example: a tick 4 seconds after _DT stays in Stabilizing; the first tick at
                    // 6 seconds or later moves on to FlowStarting.
                    if (DateTime.Now.Subtract(_DT).TotalSeconds < 6)
                    {
                        SetStatus("Stabilizing");
                        break;
                    }

                    _CurrentOperation = CurrentOperation.FlowStarting;
                    break;

                case CurrentOperation.FlowStarting:
                    /* Check if Int Std volume is < 40cc and if < 40cc set flow rate to 20cc/min */
                    if(_TargetVolume < 40)
                        _TargetFlowRate = 20;
                    else
                        _TargetFlowRate = Method.IntStdTrappingFlowRate;


                    // Example: a stored IntStdDAC of 120 with _StartingPVDac at 0 starts at 120; a
                    // stored 0 falls back to the configured starting DAC.
                    if (Parameters.IntStdDAC > 0 && Parameters.IntStdDAC > _StartingPVDac)
                        _StartingPVDac = Parameters.IntStdDAC;
                    else
                        _StartingPVDac = Parameters.Configuration.IntStdFlowPVStartingDAC;

                    /* Check if Presure Compensation box is enabled and calculate the TotalVolumeOffset */
                    if (Method.IsPresCompCalcEnabled)
                    {
                        // The offset is computed from the target volume, the current system
                        // pressure, the pressure recorded at preflush and the instrument volume.
                        _TotalVolumeOffset = SVC.GetSVC(_TargetVolume,
                            PressureSensors.System.Value,
                            Parameters.InternalStandardPreflushPressure,
                            Method.InstrumentVolume);

                        /* if the _TotalVolumeOffset >= _TargetVolume       done sampling For the Volume .... */
                        if (_TotalVolumeOffset >= _TargetVolume)
                        {
                            // When the offset already covers the target no flow is started; the
                            // controller is only given the data so FlowEnding can record it.
                            FlowController.SetData(_TargetFlowRate, _TargetVolume, _StartingPVDac, _TotalVolumeOffset,
                                PressureSensors.Reservoir.Value,
                                PressureSensors.System.Value);
                            _CurrentOperation = CurrentOperation.FlowEnding;
                            break;
                        }

                    }

                    StartFlow();
                    SetStatus("Flow starting");

                    /* get the MFC_DAC flow rate approx. currently set to flow 10 seconds */
                    FlowController.StartFlowing(_TargetFlowRate, _TargetVolume, _StartingPVDac, _TotalVolumeOffset,
                        PressureSensors.Reservoir.Value, 
                        PressureSensors.System.Value, 
                        10);
                    _CurrentOperation = CurrentOperation.Flowing;
                    break;

                case CurrentOperation.Flowing:
                    /* Check that flow rate is greater than 40 */
                    /* if this condition is met then the flow controller is overshooting */
                    /* and the flow controller must be stopped and then flow again */
                    if (FlowController.FlowRate > 40)
                    {
                        // Trace: the first three ticks above 40 raise the count to 1, 2 and 3; the
                        // fourth sees 3 > 2, stops the flow, resets the controller, restarts the
                        // flow and clears the count.
                        if (_OverDACCount > 2)
                        {
                            StopFlow();
                            SetStatus(string.Format("Int. Std. Overflowing. Resetting flow {0}", FlowController.VolumeStatus));
                            FlowController.ResetFlow();

                            StartFlow();
                            _OverDACCount = 0;
                        }
                        else
                            _OverDACCount++;

                    }


                    // While the volume is below target the controller recomputes the valve DAC,
                    // which is written to the valve on each tick.
                    if (FlowController.Volume < _TargetVolume)
                    {
                        Valves.ProportionalValveDAC = FlowController.GetProportionalValveDAC();
                        SetStatus(string.Format("Int. Std. Flowing {0}", FlowController.VolumeStatus));
                        break;
                    }

                    _CurrentOperation = CurrentOperation.FlowEnding;
                    break;

                case CurrentOperation.FlowEnding:
                    SetStatus("Int. Std. Finished Flowing");

                    FlowEnding();
                    _CurrentOperation = CurrentOperation.Finishing;
                    break;

                case CurrentOperation.Finishing:
                    StopTimer();
                    break;
            }
        }

        /// <summary>
        /// Order matters: the valve DAC is saved into IntStdDAC before it is zeroed, otherwise the
        /// stored value would be 0, which FlowStarting treats as no saved DAC.
        /// </summary>
        private void FlowEnding()
        {
            FlowController.StopFlowing();
            RecordFlowRateData(FlowTypes.InternalStandard);
            FlowController.Clear();

            Parameters.IntStdDAC = Valves.ProportionalValveDAC;
            Valves.ProportionalValveDAC = 0;
            StopFlow();
        }

        /// <summary>
        /// The trap heaters here use the single-argument overloads with the method's trapping
        /// temperatures, and the C2 trap passes 65 as in every step in this document.
        /// </summary>
        protected override void ControlTrap1()
        {
            ControlHeater1(Method.Trap1TrappingTemperature);
        }

        protected override void ControlTrap2()
        {
            ControlHeater2(Method.Trap2TrappingTemperature);
        }

        protected override void ControlC2Trap()
        {
            ControlC2Trap(Method.C2TrappingTemperature, 65);
        }

        protected override void ControlC2FTrap()
        {
            ControlC2F(Method.C2FTrappingTemperature);
        }

        protected override void ControlWaterTrap()
        {
            ControlWaterTrap(Method.WaterTrapTrappingTemperature);
        }

        #endregion Private/Protected Methods
    }
    //****************************************************************************//
}
