using Belrador.IMS.Enums;
using BelraRa.Infrastructure.Enums;
using BelraRa.Models.Core.Base;
using BelraRa.Modules.Cts.Process.Parameters;

namespace BelraRa.Modules.Cts.Process.Steps
{
    /// <summary>
    /// Preflushes the calibration standard through stream position Four and captures
    /// CalibrationStandardPreflushPressure for step 7's pressure compensation.
    /// </summary>
    internal sealed class S06_CalStdFlush : CtsStepBase
    {
        // ***************** constructor
        // ********************************************
        /// <summary>
        /// The step responsible for the preflush step for the calibration standard.
        /// </summary>
        /// <param name="core">The core object of the system.</param>
        /// <param name="parameters">The CTS parameters of the system.</param>
        public S06_CalStdFlush( CoreBase core, CtsParameters parameters ) : base( core, parameters, "6" )
        {
            UniqueId = "6";
            GroupId = "6";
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

        /// <summary>
        /// This flag is set once per step instance, so the pressure is captured only on the first
        /// tick after the valves are set.
        /// </summary>
        private bool _IsInitialPressureSet = false;
        protected override void Tick()
        {
            if( !SetValvesAndGetSuccess( EightPortValvePositions.Four, TrapValvePositions.M2M3, LoopValvePositions.Inline ) )
                return;
            // PER_STEP
            if( !_IsInitialPressureSet )
            {
                Parameters.CalibrationStandardPreflushPressure = PressureSensors.System.Value;
                _IsInitialPressureSet = true;
            }

            // COMMON
            ControlHeater1( Method.Trap1TrappingTemperature, 25, 3, -1 );
            ControlHeater2( Method.Trap2TrappingTemperature, 25, 3, -1 );

            // The evac control valve stays open until CalStdPreflushDuration seconds have passed.
            // A duration of zero or less goes straight to StopTimer.
            if( Elapsed.TotalSeconds < Method.CalStdPreflushDuration )
            {
                Valves.CtsEvacControlValve = true;
                SetStatus( string.Format( "PreFlushing Cal. Standard {0} ({1})",
                    Elapsed.TotalSeconds.ToString( "N0" ), Method.CalStdPreflushDuration.ToString( "N0" ) ) );
            }
            else
            {
                Valves.CtsEvacControlValve = false;
                StopTimer();
            }
        }
    }
}
