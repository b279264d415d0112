/*
 * Runs the reverse bake-out. Traps and bulkheads are heated to their bake-out temperatures, and M1
 * bake-out, M1/M2 desorb and the evacuation valve stay open for M2BakeOutDuration minutes. When F1
 * bake flush is enabled for a 7650 sample, Start first moves to the F1 bake position and opens the
 * 7650 loop valve, and Tick positions the eight-port valve at 5 instead of 10. In the last minute
 * of the bake, trap 2 switches to a limited heater control with a setpoint of 30. Finish and
 * timeout both close these valves and then every valve.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Belrador.IMS.Enums;
using BelraRa.Infrastructure.Enums;
using BelraRa.Modules.Cts.Process.Parameters;

namespace BelraRa.Modules.Cts.Process.Steps
{
    [ExcludeFromCodeCoverage]
    internal sealed class S20A_ReverseBakeOut : CtsStepBase
    {
        public S20A_ReverseBakeOut( Models.Core.Base.CoreBase core, CtsParameters parameters ) : base( core, parameters, "20A" )
        {
            // The group id becomes 20 while the step name stays 20A.
            GroupId = "20";
            // The timeout is the bake duration plus 5 minutes, with a floor of 5. A 10-minute bake
            // gives 15, and a duration of -3 would give 2, which is raised to 5.
            TimeOutMinutes = Method.M2BakeOutDuration + 5;

            if( TimeOutMinutes < 5 )
                TimeOutMinutes = 5;
        }

        protected override bool Finish()
        {
            RecordEndOfStepData();
            StopM1BakeOut();
            Valves.TurnOffAllValves();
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
            // A failed move to the F1 bake position returns false whatever base.Start returned,
            // and the loop valve stays closed. A successful move returns the base result.
            if( Parameters.Configuration.Is7650F1BakeFlushEnabled && GetIs7650Sample() )
            {
                var isSuccess = GotoF1BakePosition();
                if( isSuccess )
                {
                    Instrument.Instrument7650.Valves.LoopValve = true;
                    return isStarted;
                }
                return isSuccess;
            }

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

            // Uses the movement time recorded by the pre-bake flush step. With none recorded, the
            // GC split valve is left as it is.
            ControlGCSplitValve();
            TurnOffAllFans();

            Instrument.Instrument7200.TemperatureZones.M1BulkHead.Controller.SetHeaterMax( 255 );
            Instrument.Instrument7200.TemperatureZones.M1BulkHead.Controller.SetSetpoint( Method.BulkHead1BakeOutTemperature );

            Instrument.Instrument7200.TemperatureZones.M2BulkHead.Controller.SetHeaterMax( 255 );
            Instrument.Instrument7200.TemperatureZones.M2BulkHead.Controller.SetSetpoint( Method.BulkHead2BakeOutTemperature );

            // IsDefaultBakeOut resends the trap setpoints on every tick and returns true while the
            // bake time remains. False falls through to closing the valves and ending the step.
            if( IsDefaultBakeOut() )
            {
                return;
            }
            StopM1BakeOut();
            StopTimer();
        }

        private void ControlGCSplitValve()
        {
            if (Parameters.PostInjectionM1M2Movement.HasValue)
            {
                if (Method.IsPCSPostInjectionSplitEnabled)
                {
                    var now = DateTime.Now;
                    if (now.Subtract(Parameters.PostInjectionM1M2Movement.Value).TotalSeconds < 30)
                    {
                        Valves.GCSplitValve = true;
                    }
                    else
                    {
                        Valves.GCSplitValve = false;
                    }
                }
            }
        }

        /// <summary>
        /// Despite its name, this method both applies the trap heater settings and opens the
        /// bake-out valves, reporting whether the bake is still running.
        /// </summary>
        private bool IsDefaultBakeOut()
        {
            Instrument.Instrument7200.TemperatureZones.Trap1.Controller.SetHeaterMax( 255 );
            Instrument.Instrument7200.TemperatureZones.Trap1.Controller.SetSetpoint( Method.Trap1BakeOutTemperature );

            const double trap2CooldownBufferTimeInMinutes = 1.0;
            const double trap2CooldownTemperature = 30.0;
            byte trap2CooldownMaxHeater = 127;
            byte trap2CooldownHeaterDelta = 3;
            byte trap2CooldownHeaterTimeout = 3;
            // With a 10-minute bake, the limited trap 2 control starts once elapsed time passes 9
            // minutes. A duration under 1 minute uses it from the first tick.
            if (Method.M2BakeOutDuration - Elapsed.TotalMinutes < trap2CooldownBufferTimeInMinutes)
            {
                ControlHeater2(trap2CooldownTemperature, trap2CooldownMaxHeater, trap2CooldownHeaterDelta, trap2CooldownHeaterTimeout);
            }
            else
            {
                Instrument.Instrument7200.TemperatureZones.Trap2.Controller.SetHeaterMax(255);
                Instrument.Instrument7200.TemperatureZones.Trap2.Controller.SetSetpoint(Method.Trap2BakeOutTemperature);
            }


            // The comparison is strict, so the first tick at or past the duration returns false.
            if ( Elapsed.TotalMinutes < Method.M2BakeOutDuration )
            {
                StartM1BakeOut();
                SetStatusByMinutes( "Reverse Bake Out", Elapsed.TotalMinutes, Method.M2BakeOutDuration );
                return true;
            }
            return false;
        }

        private void StartM1BakeOut()
        {
            Valves.M1BakeOut = true;
            Valves.M1DesorbIn = true;
            Valves.M2DesorbIn = true;

            // The evacuation valve opens with the bake-out valves, and StopM1BakeOut closes the
            // same four.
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
