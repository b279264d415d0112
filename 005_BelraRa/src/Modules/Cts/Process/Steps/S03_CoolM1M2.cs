/*
 * Cools M1 and M2 by holding both trap heaters at their trapping temperatures with the traps
 * routed M1M2. The step waits, with time-out disabled, until trap 1 reads less than 6 above its
 * trapping temperature. Each tick first sets the rotary valves, picking stream select Preconc or
 * Six from KeepStreamSelectAt2Dot5, and returns early until they are placed. Finish also stamps
 * the step 3 end time on the sequence item.
 */
using System;
using Belrador.IMS.Enums;
using BelraRa.Infrastructure.Enums;
using BelraRa.Infrastructure.Extensions;
using BelraRa.Models.Core.Base;
using BelraRa.Modules.Cts.Process.Parameters;

namespace BelraRa.Modules.Cts.Process.Steps
{
    internal sealed class S03_CoolM1M2 : CtsStepBase
    {
        // ******************************* constructor
        // *******************************
        /// <summary>
        /// The step responsible for cooling M1 & M2 down to ambient.
        /// </summary>
        /// <param name="core">The core object of the system.</param>
        /// <param name="parameters">The CTS parameters.</param>
        public S03_CoolM1M2( CoreBase core, CtsParameters parameters )
            : base( core, parameters, "3" )
        {
            // With no time-out, the step waits as long as trap 1 takes to cool.
            IsTimeOutEnabled = false;
        }

        // ***************** protected method
        // ******************** ***************************************
        /// <summary>
        /// Finishes the step.
        /// </summary>
        /// <returns>Whether the finish was successful in terminating the step.</returns>
        protected override bool Finish()
        {
            RecordEndOfStepData();
            Valves.TurnOffAllValves();
            // The end time is taken at finish, in local time.
            Parameters.SequenceItem.Step3End = DateTime.Now;
            if( GetIs7650Sample() )
                Instrument.Instrument7650.Valves.LoopValve = true;
            return base.Finish();
        }

        /// <summary>
        /// The application's Tick.
        /// </summary>
        protected override void Tick()
        {
            if( KeepStreamSelectAt2Dot5 )
            {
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
            // Cooling continues while the reading is at least the trapping temperature plus 6. For
            // example, with a trapping temperature of -40 the limit is -34: a reading of -30 keeps
            // cooling, and -35 stops the timer.
            if( Method.Trap1TrappingTemperature + 6 <= Instrument.Instrument7200.TemperatureZones.Trap1.Value )
            {
                // The status compares the reading with the zone's own Setpoint, which is read from
                // the instrument and not from Method.
                SetStatusByTemperature( "Cooling Trap 1",
                    Instrument.Instrument7200.TemperatureZones.Trap1.Value,
                    Instrument.Instrument7200.TemperatureZones.Trap1.Setpoint );
            }
            else
                StopTimer();
        }
    }
}
