/*
 * Preflushes with the internal standard. With stream select at Three and the traps at M2M3, each
 * tick holds both trap heaters and keeps CtsEvacControlValve open for
 * Method.IntStdPreflushDuration seconds, then closes the valve and stops the timer. On the first
 * tick that finds the valves placed, it stores the system pressure in
 * Parameters.InternalStandardPreflushPressure. S05_IntStdTrap later passes that value to
 * SVC.GetSVC.
 */
using Belrador.IMS.Enums;
using BelraRa.Data.Enums;
using BelraRa.Infrastructure.Enums;
using BelraRa.Infrastructure.Extensions;
using BelraRa.Models.Core.Base;
using BelraRa.Modules.Cts.Process.Parameters;

namespace BelraRa.Modules.Cts.Process.Steps
{
    internal sealed class S04_IntStdFlush : CtsStepBase
    {
        //*************************************** variables
        //*************************************
        private bool _IsInitialPressureSet;

        // ***************** constructor
        // ********************************************
        /// <summary>
        /// The step responsible for monitoring the preflush step for an internal standard.
        /// </summary>
        /// <param name="core">The core object of the system.</param>
        /// <param name="parameters">The CTS parameters of the system.</param>
        public S04_IntStdFlush( CoreBase core, CtsParameters parameters )
            : base( core, parameters, "4" )
        {
            UniqueId = "4";
            GroupId = "4";
        }

        // ***************** protected methods
        // *************************************
        /// <summary>
        /// Finishes the step.
        /// </summary>
        /// <returns>Whether or not the step finished successfully.</returns>
        protected override bool Finish()
        {
            RecordEndOfStepData();
            Valves.TurnOffAllValves();
            return base.Finish();
        }

        protected override void Tick()
        {
            if( !SetValvesAndGetSuccess( EightPortValvePositions.Three, TrapValvePositions.M2M3, LoopValvePositions.Inline ) )
                return;
            // The pressure is captured once, and only after the valves are placed, so it reflects
            // the Three/M2M3 routing. Nothing in this class resets the flag.
            if( !_IsInitialPressureSet )
            {
                _IsInitialPressureSet = true;
                Parameters.InternalStandardPreflushPressure = PressureSensors.System.Value;
            }
            ControlHeater1( Method.Trap1TrappingTemperature, 25, 3, -1 );
            ControlHeater2( Method.Trap2TrappingTemperature, 25, 3, -1 );

            // For example, with a 30-second duration the status reads "12 (30)" at 12 seconds, and
            // the valve stays open until Elapsed reaches 30 seconds.
            if( Elapsed.TotalSeconds < Method.IntStdPreflushDuration )
            {
                Valves.CtsEvacControlValve = true;
                SetStatus( string.Format( "PreFlushing with Int. Standard {0} ({1})",
                    Elapsed.TotalSeconds.ToString( "N0" ), Method.IntStdPreflushDuration.ToString( "N0" ) ) );
            }
            else
            {
                Valves.CtsEvacControlValve = false;
                StopTimer();
            }
        }
    }
}
