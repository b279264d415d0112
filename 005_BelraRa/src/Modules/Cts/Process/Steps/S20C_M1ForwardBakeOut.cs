/*
 * Runs the M1 forward bake-out for M1ForwardBakeDuration minutes. Trap 1 is driven to its bake-out
 * temperature and trap 2 is held at 30, both through limited heater control. The bulkheads are
 * held at their trapping temperatures and both rotary blocks at the rotary valve block
 * temperature. During the bake only M2 desorb and the evacuation valve are open. Start opens the
 * GC split valve, first moving to the F1 bake position and opening the 7650 loop valve for an F1
 * bake-flush 7650 sample, in which case Tick uses eight-port position 5. Finish turns all valves
 * and fans off.
 */
using System.Diagnostics.CodeAnalysis;
using Belrador.IMS.Enums;
using BelraRa.Infrastructure.Enums;
using BelraRa.Modules.Cts.Process.Parameters;

namespace BelraRa.Modules.Cts.Process.Steps
{
    [ExcludeFromCodeCoverage]
    internal sealed class S20C_M1ForwardBakeOut : CtsStepBase
    {
        public S20C_M1ForwardBakeOut( Models.Core.Base.CoreBase core, CtsParameters parameters ) : base( core, parameters, "20" )
        {
            // The name is 20 and the unique id is 20C.
            UniqueId = "20C";
            // The timeout is the bake duration plus 5 minutes, never less than 5.
            TimeOutMinutes = Method.M1ForwardBakeDuration + 5;

            if( TimeOutMinutes < 5 )
                TimeOutMinutes = 5;
        }

        protected override bool Finish()
        {
            RecordEndOfStepData();
            Valves.TurnOffAllValves();
            TurnOffAllFans();
            return base.Finish();
        }

        protected override void OnTimeOut()
        {
            // The 7650 loop valve is closed only when the unit is communicating. Finish then runs
            // before the base timeout handling.
            if( Instrument.Instrument7650.IsCommunicating )
                Instrument.Instrument7650.Valves.LoopValve = false;
            Finish();
            base.OnTimeOut();
        }

        protected override bool Start()
        {
            var isStarted = base.Start();
            if( Parameters.Configuration.Is7650F1BakeFlushEnabled && GetIs7650Sample() )
            {
                var isSuccess = GotoF1BakePosition();
                if( isSuccess )
                {
                    Instrument.Instrument7650.Valves.LoopValve = true;
                    Valves.GCSplitValve = true;
                    return isStarted;
                }

                // When the move fails, Start returns false and neither the loop valve nor the GC
                // split valve is opened.
                return isSuccess;
            }
            Valves.GCSplitValve = true;

            return isStarted;
        }

        protected override void Tick()
        {
            if( Parameters.Configuration.Is7650F1BakeFlushEnabled && GetIs7650Sample() )
            {
                if (!SetValvesAndGetSuccess(EightPortValvePositions.Position5, TrapValvePositions.M1M2, LoopValvePositions.Inline))
                    return;
            }
            else
            {
                if (!SetValvesAndGetSuccess(EightPortValvePositions.Position10, TrapValvePositions.M1M2, LoopValvePositions.Inline))
                    return;
            }

            // Trap 1 uses a heater maximum of 127 with delta and timeout arguments of 3.
            ControlHeater1( Method.Trap1BakeOutTemperature,127,3,3 );

            const double trap2CooldownTemperature = 30.0;
            byte trap2CooldownMaxHeater = 127;
            byte trap2CooldownHeaterDelta = 3;
            byte trap2CooldownHeaterTimeout = 3;
            // Trap 2 is held at 30 for the whole step rather than only near the end as in the
            // reverse bake-out.
            ControlHeater2(trap2CooldownTemperature, trap2CooldownMaxHeater, trap2CooldownHeaterDelta, trap2CooldownHeaterTimeout);


            Instrument.Instrument7200.TemperatureZones.M1BulkHead.Controller.SetHeaterMax( 255 );
            Instrument.Instrument7200.TemperatureZones.M1BulkHead.Controller.SetSetpoint( Method.BulkHead1TrappingTemperature );

            Instrument.Instrument7200.TemperatureZones.M2BulkHead.Controller.SetHeaterMax( 255 );
            Instrument.Instrument7200.TemperatureZones.M2BulkHead.Controller.SetSetpoint( Method.BulkHead2TrappingTemperature );

            Instrument.Instrument7200.TemperatureZones.FrontRotary.Controller.SetHeaterMax( 255 );
            Instrument.Instrument7200.TemperatureZones.FrontRotary.Controller.SetSetpoint( Method.RotaryValveBlockTemperature );

            Instrument.Instrument7200.TemperatureZones.BackRotary.Controller.SetHeaterMax( 255 );
            Instrument.Instrument7200.TemperatureZones.BackRotary.Controller.SetSetpoint( Method.RotaryValveBlockTemperature );

            // The comparison is strict. With a 10-minute bake, the first tick at 10 minutes or
            // later closes the valves and stops the timer.
            if ( Elapsed.TotalMinutes < Method.M1ForwardBakeDuration )
            {
                StartM1BakeOut();
                SetStatusByMinutes( "1) M1 Forward Bake Out", Elapsed.TotalMinutes, Method.M1ForwardBakeDuration );
            }
            else
            {
                StopM1BakeOut();
                StopTimer();
            }
        }

        /// <summary>
        /// M1 bake-out and M1 desorb are explicitly closed. Only M2 desorb and the evacuation valve
        /// open.
        /// </summary>
        private void StartM1BakeOut()
        {
            Valves.M1BakeOut = false;
            Valves.M1DesorbIn = false;
            Valves.M2DesorbIn = true;

            Valves.CtsEvacControlValve = true;
        }

        private void StopM1BakeOut()
        {
            Valves.M1BakeOut = false;
            Valves.M1DesorbIn = false;
            Valves.M2DesorbIn = false;

            Valves.CtsEvacControlValve = false;
        }
    }
}
