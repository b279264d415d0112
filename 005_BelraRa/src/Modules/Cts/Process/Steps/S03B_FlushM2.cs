/*
 * Flushes M2 as a tick-driven step that reports under step number "3". When the method enables the
 * M2 flush, each tick first drives the rotary valves, then holds both trap heaters at their
 * trapping temperatures. It then opens the flush valves during the first 0.3 minutes of elapsed
 * time and closes them after that. StartFlush and StopFlush choose the same valve set from the
 * live stream select position, so what one opens the other closes. Finish records end-of-step data
 * and turns off all valves.
 */
using Belrador.IMS.Enums;
using BelraRa.Infrastructure.Enums;
using BelraRa.Infrastructure.Extensions;
using BelraRa.Models.Core.Base;
using BelraRa.Modules.Cts.Process.Parameters;
using System;

namespace BelraRa.Modules.Cts.Process.Steps
{
    internal sealed class S03B_FlushM2 : CtsStepBase
    {
        // ***************** constructor
        // ********************************************
        /// <summary>
        /// The step responsible for flushing M2.
        /// </summary>
        /// <param name="core">The core object of the system.</param>
        /// <param name="parameters">The CTS parameters of the system.</param>
        public S03B_FlushM2(CoreBase core, CtsParameters parameters) : base(core, parameters, "3")
        {
            // UniqueId "3B" sets this step apart from the "3" passed to the base constructor.
            UniqueId = "3B";
        }

        // ***************** protected methods
        // *************************************
        /// <summary>
        /// Finishes the step.
        /// </summary>
        /// <returns>Whether or not the step was successfully finished.</returns>
        protected override bool Finish()
        {
            RecordEndOfStepData();
            Valves.TurnOffAllValves();
            // The 7650 loop valve is turned on as the step ends, but only when GetIs7650Sample
            // reports a 7650 sample.
            if( GetIs7650Sample() )
                Instrument.Instrument7650.Valves.LoopValve = true;
            return base.Finish();
        }

        /// <summary>
        /// The application's Tick.
        /// </summary>
        protected override void Tick()
        {
            // With the flush disabled, the tick goes straight to StopTimer and no valves or
            // heaters are touched.
            if( Method.IsM2FlushEnabled )
            {
                if( KeepStreamSelectAt2Dot5 )
                {
                    // Stream select goes to Preconc when KeepStreamSelectAt2Dot5 is set, otherwise
                    // to Six. If the valves are not yet placed, the tick returns and tries again,
                    // so no heater or flush work happens until they are.
                    if( !SetValvesAndGetSuccess( EightPortValvePositions.Preconc, TrapValvePositions.M1M2, LoopValvePositions.Inline ) )
                        return;
                }
                else
                {
                    if( !SetValvesAndGetSuccess( EightPortValvePositions.Six, TrapValvePositions.M1M2, LoopValvePositions.Inline ) )
                        return;
                }
                // COMMON
                ControlHeater1( Method.Trap1TrappingTemperature, 25, 3, -1 );
                ControlHeater2( Method.Trap2TrappingTemperature, 25, 3, -1 );
                // 0.3 minutes equals the 18 seconds given to SetStatusByMinutes. StartFlush runs
                // on every tick in this window and sets the same valves again each time.
                if( Elapsed.TotalMinutes < 0.3 )
                {
                    StartFlush();
                    SetStatusByMinutes( "Flushing M2", Elapsed, TimeSpan.FromSeconds( 18 ) );
                    return;
                }
                else
                    StopFlush();
            }
            // Reached once the window has passed and StopFlush has run, or at once when the flush
            // is disabled.
            StopTimer();
        }

        // ***************** private methods
        // ***************************************
        /// <summary>
        /// Starts the flush.
        /// </summary>
        private void StartFlush()
        {
            // At Preconc, M1BakeOut and M2DesorbIn open as well as the pump isolation valve. At
            // any other position, only the pump isolation valve opens.
            if( Instrument.Instrument7200.RotaryValveController.StreamSelectValvePosition == EightPortValvePositions.Preconc )
            {
                Valves.M1BakeOut = true;
                Valves.M2DesorbIn = true;
                Valves.CtsPumpIsoValve = true;
            }
            else
            {
                Valves.CtsPumpIsoValve = true;
            }
        }

        /// <summary>
        /// Stops the flush.
        /// </summary>
        private void StopFlush()
        {
            // The position is read again here rather than remembered from StartFlush. The same set
            // closes only if stream select has not moved between the two calls.
            if( Instrument.Instrument7200.RotaryValveController.StreamSelectValvePosition == EightPortValvePositions.Preconc )
            {
                Valves.M1BakeOut = false;
                Valves.M2DesorbIn = false;
                Valves.CtsPumpIsoValve = false;
            }
            else
            {
                Valves.CtsPumpIsoValve = false;
            }
        }
    }
}
