/*
 * Traps the internal standard volume with a per-tick state machine. It waits for the reservoir
 * evacuation, stabilises for 6 seconds, and starts metered flow through FlowController. It then
 * drives the proportional valve from FlowController until the metered volume reaches the target,
 * and stops the flow. Every tick first sets the valves (Three, M2M3, Inline) and returns early
 * until they are placed, then holds both trap heaters and feeds the reservoir pressure to
 * FlowController. The final proportional valve DAC is kept in Parameters.IntStdDAC and raises the
 * starting DAC the next time flow starts with those parameters.
 */
using System;
using Belrador.IMS.Enums;
using BelraRa.Data.Enums;
using BelraRa.Infrastructure.Enums;
using BelraRa.Infrastructure.Utils;
using BelraRa.Models.Core.Base;
using BelraRa.Modules.Cts.Process.Parameters;

namespace BelraRa.Modules.Cts.Process.Steps
{
    internal sealed class S05_IntStdTrap : CtsStepBase
    {
        //***************** enums ************************************************
        private enum CurrentOperation
        {
            Nothing = 0,
            Preflush = 1,
            Stablizing = 2,
            FlowStarting = 3,
            Flowing = 4,
            FlowEnding = 5,
            Finishing = 6
        }

        //***************** variables ********************************************
        private CurrentOperation _CurrentOperation;
        /// <summary>
        /// Wall-clock time at which the 6-second stabilising wait began.
        /// </summary>
        private DateTime _DT;
        /// <summary>
        /// DAC value handed to FlowController when flow starts. As a byte, it ranges from 0 to 255.
        /// </summary>
        private byte _StartingPVDac;

        //***************** category variables ****************************
        private double _TargetFlowRate;
        private double _TargetVolume;
        /// <summary>
        /// Volume from SVC.GetSVC when pressure compensation is enabled. It stays 0 otherwise and
        /// is passed to FlowController either way.
        /// </summary>
        private double _TotalVolumeOffset;

        // ***************** constructor ********************************************
        /// <summary>
        /// The step responsible for trapping the Internal Standard.
        /// </summary>
        /// <param name="core">The core object of the system.</param>
        /// <param name="parameters">The CTS parameters of the system.</param>
        public S05_IntStdTrap( CoreBase core, CtsParameters parameters )
            : base( core, parameters, "5" )
        {
            UniqueId = "5";
            GroupId = "5";
            // After 60 minutes OnTimeOut ends the flow and raises the error.
            TimeOutMinutes = 60;
        }

        /// <summary>
        /// Finishes the step.
        /// </summary>
        /// <returns>Whether or not the finish was successful.</returns>
        protected override bool Finish()
        {
            RecordEndOfStepData();
            Valves.TurnOffAllValves();
            return base.Finish();
        }

        /// <summary>
        /// Called when the time out is triggered.
        /// </summary>
        protected override void OnTimeOut()
        {
            // The flow is stopped and recorded, and the DAC saved, before Finish turns all valves
            // off. The sensor voltages and pressures are then formatted into the error.
            base.OnTimeOut();
            FlowEnding();
            Finish();

            string sRunStats = string.Format( "SSV: {0} TV: {1} LV: {2}", VoltageSensors.Stream.Value, VoltageSensors.Trap.Value, VoltageSensors.Loop.Value );
            SetError( string.Format( "Int. Std. Timed Out. End Sys: {0}. End Res:{1}. {2}", PressureSensors.System.Value.ToString( "N2" ),
                PressureSensors.Reservoir.Value.ToString( "N2" ), sRunStats ), true );
        }

        /// <summary>
        /// Starts the step.
        /// </summary>
        /// <returns>Whether the start was successful.</returns>
        protected override bool Start()
        {
            // The target is copied from the sequence item at start, so later changes to
            // SequenceItem.IntStdVolume do not affect this run.
            _TargetVolume = SequenceItem.IntStdVolume;
            return base.Start();
        }

        /// <summary>
        /// The application's Tick.
        /// </summary>
        protected override void Tick()
        {
            if( !SetValvesAndGetSuccess( EightPortValvePositions.Three, TrapValvePositions.M2M3, LoopValvePositions.Inline ) )
                return;
            // COMMON
            ControlHeater1( Method.Trap1TrappingTemperature, 25, 3, -1 );
            ControlHeater2( Method.Trap2TrappingTemperature, 25, 3, -1 );

            // Once the valves are placed, reservoir pressure samples are fed on every tick,
            // whatever the state.
            FlowController.TakeReservoirPressureSamples( PressureSensors.Reservoir.Value );

            switch( _CurrentOperation )
            {
                case CurrentOperation.Nothing:
                    // The step waits while IsEvacuatingReservoir(false) reports evacuation in
                    // progress. After that it closes the reservoir evac valve and starts the
                    // stabilising wait.
                    if( IsEvacuatingReservoir( false ) )
                        return;
                    Valves.CtsEvacReservoir = false;
                    _DT = DateTime.Now;
                    _CurrentOperation = CurrentOperation.Stablizing;
                    return;

                case CurrentOperation.Stablizing:
                    // The 6 seconds are measured from _DT by wall clock, not by the step's
                    // Elapsed.
                    if( ( DateTime.Now - _DT ).TotalSeconds < 6 )
                        SetStatus( "Stabilizing" );
                    else
                        _CurrentOperation = CurrentOperation.FlowStarting;
                    return;

                case CurrentOperation.FlowStarting:
                    // A target below 40 uses a fixed rate of 20, whatever the method says. For
                    // example, volume 25 gives rate 20, which is below 40, so LowFlowPVStartingDAC
                    // is used. Volume 100 with a method rate of 50 uses HighFlowPVStartingDAC.
                    if( _TargetVolume < 40 )
                        _TargetFlowRate = 20;
                    else
                        _TargetFlowRate = Method.IntStdTrappingFlowRate;
                    if( _TargetFlowRate < 40 )
                        _StartingPVDac = Parameters.Configuration.LowFlowPVStartingDAC;
                    else
                        _StartingPVDac = Parameters.Configuration.HighFlowPVStartingDAC;
                    // A DAC saved by an earlier FlowEnding raises the start value when it is
                    // larger. For example, configured 80 and saved 120 give 120; saved 0 keeps 80.
                    if( Parameters.IntStdDAC > 0 && Parameters.IntStdDAC > _StartingPVDac )
                    {
                        _StartingPVDac = Parameters.IntStdDAC;
                    }

                    if( Method.IsPresCompCalcEnabled )
                    {
                        _TotalVolumeOffset = SVC.GetSVC( _TargetVolume, PressureSensors.System.Value, Parameters.InternalStandardPreflushPressure, Method.InstrumentVolume );
                        // If the compensation offset already covers the target, no flow starts.
                        // FlowController gets the data so it can be recorded, and the state jumps
                        // to FlowEnding.
                        if( _TotalVolumeOffset >= _TargetVolume )
                        {
                            FlowController.SetData( _TargetFlowRate, _TargetVolume, _StartingPVDac, _TotalVolumeOffset, PressureSensors.Reservoir.Value, PressureSensors.System.Value );
                            _CurrentOperation = CurrentOperation.FlowEnding;
                            return;
                        }
                    }

                    StartFlow();
                    SetStatus( "Flow starting" );
                    FlowController.StartFlowing( _TargetFlowRate, _TargetVolume, _StartingPVDac, _TotalVolumeOffset,
                        PressureSensors.Reservoir.Value, PressureSensors.System.Value, 10 );
                    _CurrentOperation = CurrentOperation.Flowing;
                    return;

                case CurrentOperation.Flowing:
                    // While below target, each tick copies FlowController's computed DAC to the
                    // proportional valve.
                    if( FlowController.Volume < _TargetVolume )
                    {

                        Valves.ProportionalValveDAC = FlowController.GetProportionalValveDAC();
                        SetStatus( string.Format( "Int. Std. Flowing {0}", FlowController.VolumeStatus ) );
                        return;
                    }
                    // Reaching the target moves to FlowEnding, which runs on the next tick.
                    _CurrentOperation = CurrentOperation.FlowEnding;
                    return;

                case CurrentOperation.FlowEnding:
                    SetStatus( "Int. Std. Finished Flowing" );
                    FlowEnding();
                    _CurrentOperation = CurrentOperation.Finishing;
                    return;

                // FlowEnding runs the shutdown once. The next tick lands here and falls through to
                // StopTimer.
                case CurrentOperation.Finishing:
                    break;
            }
            StopTimer();
        }

        //***************** private methods ********************
        //***************************************
        private void FlowEnding()
        {
            // The order matters. Flow data is recorded before Clear resets the controller, and the
            // valve DAC is stored in IntStdDAC before it is zeroed.
            FlowController.StopFlowing();
            RecordFlowRateData( FlowTypes.InternalStandard );
            FlowController.Clear();
            Parameters.IntStdDAC = Valves.ProportionalValveDAC;
            Valves.ProportionalValveDAC = 0;

            StopFlow();
        }
    }
}
