/*
 * Back flushes the transfer line for 0.1 minutes by opening CtsPressureFillGasValve with the traps
 * at M2M3 and the loop Off. It runs only when the sequence item has a non-zero sample volume and
 * inlet one is a 7650 or a 7410. Start moves over the sample position under those same two
 * conditions. Tick checks them again and stops the timer at once when either fails.
 */
using Belrador.IMS.Enums;
using BelraRa.Infrastructure.Enums;
using BelraRa.Infrastructure.Extensions;
using BelraRa.Models.Core.Base;
using BelraRa.Modules.Cts.Process.Parameters;

namespace BelraRa.Modules.Cts.Process.Steps
{
    internal sealed class S08A_XferLineFlush : CtsStepBase
    {
        //***************** constants **********************************************
        private const double FLUSH_DURATION = 0.1; // in minutes.

        /// <summary>
        /// The step responsible for back flushing the transfer line.
        /// </summary>
        public S08A_XferLineFlush( CoreBase core, CtsParameters parameters )
            : base( core, parameters, "8A" )
        {
            UniqueId = "8A";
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
            // base.Start runs first. Its result is returned when no move is needed or when
            // MoveOverSamplePosition succeeds; a failed move returns false instead.
            bool results = base.Start();
            if( SequenceItem.SampleVolume == 0 )
                return results;
            if( !Configuration.InletOneValue.Is7650() && !Configuration.InletOneValue.Is7410() )
                return results;
            bool flag = MoveOverSamplePosition( Method.IsSampleHeated );
            if( flag )
                return results;
            return flag;
        }

        /// <summary>
        /// The application's Tick.
        /// </summary>
        protected override void Tick()
        {
            if( SequenceItem.SampleVolume == 0 ) // do nothing
            {
                StopTimer();
                return;
            }
            // Any inlet other than a 7650 or 7410 skips the flush.
            if( !Configuration.InletOneValue.Is7650() && !Configuration.InletOneValue.Is7410() )
            {
                StopTimer();
                return;
            }
            // The tick returns until the valves are placed, so the fill gas valve opens only with
            // the M2M3/Off routing set.
            if( !SetValvesAndGetSuccess( GetStreamSelectPosition(), TrapValvePositions.M2M3, LoopValvePositions.Off ) )
                return;
            // COMMON
            if( Elapsed.TotalMinutes < FLUSH_DURATION )
            {
                // The valve is opened again on every tick inside the window and closed once
                // Elapsed reaches 6 seconds.
                Valves.CtsPressureFillGasValve = true;
                SetStatus( string.Format( "Back flushing transferline {0} ({1})",
                    Elapsed.TotalMinutes.ToString( "N2" ), FLUSH_DURATION.ToString( "N2" ) ) );
            }
            else
            {
                Valves.CtsPressureFillGasValve = false;
                StopTimer();
            }
        }
    }
}
