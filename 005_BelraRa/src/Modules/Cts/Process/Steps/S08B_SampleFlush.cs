using Belrador.IMS.Enums;
using BelraRa.Infrastructure.Enums;
using BelraRa.Models.Core.Base;
using BelraRa.Modules.Cts.Process.Parameters;

namespace BelraRa.Modules.Cts.Process.Steps
{
    /// <summary>
    /// Preflushes with the sample for SamplePreflushDuration seconds after moving to the sample
    /// position, and captures the system pressure as the sample's preflush reference.
    /// </summary>
    internal sealed class S08B_SampleFlush : CtsStepBase
    {
        /// <summary>
        /// The step responsible for preflushing with the sample.
        /// </summary>
        public S08B_SampleFlush( CoreBase core, CtsParameters parameters )
            : base( core, parameters, "8B" )
        {
            UniqueId = "8B";
            GroupId = "8";
        }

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
        /// Starts the step.
        /// </summary>
        /// <returns>Whether or not the step started successfully.</returns>
        protected override bool Start()
        {
            bool results = base.Start();
            if( SequenceItem.SampleVolume == 0 )
                return results;
            // Unlike step 8A, this moves to the sample position for every inlet type, as long as
            // the sample volume is not zero.
            bool flag = GotoSamplePosition( Method.IsSampleHeated );
            if( flag )
                return results;
            return flag;
        }

        bool _IsInitialPressureSet = false;
        protected override void Tick()
        {
            if( SequenceItem.SampleVolume == 0 ) // do nothing
            {
                StopTimer();
                return;
            }
            if( !SetValvesAndGetSuccess( GetStreamSelectPosition(), TrapValvePositions.M2M3, LoopValvePositions.Off ) )
                return;
            // PER_STEP
            if( !_IsInitialPressureSet )
            {
                Parameters.SamplePreflushPressure = PressureSensors.System.Value;

                _IsInitialPressureSet = true;

                // The position is checked only once, together with the pressure capture. If it is
                // not valid, IsPositionValid has set the step errored, so the timer stops after
                // this tick and no flush runs.
                if( !IsPositionValid( Method.IsSampleHeated ) )
                {
                    // The sample is marked as errored only when continue-on-error is enabled.
                    if( Configuration.IsContinueOnErrorEnabled )
                        Parameters.IsSampleErrored = true;
                    return;
                }
            }
            ControlHeater1( Method.Trap1TrappingTemperature, 25, 3, -1 );
            ControlHeater2( Method.Trap2TrappingTemperature, 25, 3, -1 );
            // The evac control valve stays open until SamplePreflushDuration seconds have passed.
            // A duration of zero or less ends the step at once.
            if( Elapsed.TotalSeconds < Method.SamplePreflushDuration )
            {
                Valves.CtsEvacControlValve = true;
                SetStatus( string.Format( "PreFlushing with Sample {0} ({1})", Elapsed.TotalSeconds.ToString( "N0" ), Method.SamplePreflushDuration.ToString( "N0" ) ) );
            }
            else
            {
                Valves.CtsEvacControlValve = false;
                StopTimer();
            }
        }
    }
}
