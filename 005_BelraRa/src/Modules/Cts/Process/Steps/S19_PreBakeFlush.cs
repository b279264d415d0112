/*
 * Flushes before the M2 bake-out on a fixed timeline measured from step start. For the first 15 s,
 * M2 desorb and the pump isolation valve are open. The pump valve then closes for equilibration
 * until 20 s. After that, M1 desorb, M1 bake-out and M2 desorb are opened and the timer stops. The
 * first tick after valve positioning records the post-injection M1/M2 movement time in the shared
 * parameters. This step and the reverse bake-out step both use that time to hold the GC split
 * valve open for 30 s.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Belrador.IMS.Enums;
using BelraRa.Infrastructure.Enums;
using BelraRa.Modules.Cts.Process.Parameters;
using BelraRa.Modules.Temperatures.Models;

namespace BelraRa.Modules.Cts.Process.Steps
{
    [ExcludeFromCodeCoverage]
    internal sealed class S19_PreBakeFlush : CtsStepBase
    {
        public S19_PreBakeFlush( Models.Core.Base.CoreBase core, CtsParameters parameters ) : base( core, parameters, "19" )
        {
        }

        protected override bool Finish()
        {
            RecordEndOfStepData();
            // Same shutdown as the sample-flush step: with post-injection split enabled, the GC
            // split valve is left open and the other listed valves are closed. Otherwise every
            // valve is turned off.
            if( Method.IsPCSPostInjectionSplitEnabled )
            {
                Valves.TurnOffValves( UnicardTypes.Four );
                Valves.TurnOffValves( UnicardTypes.Five );

                Valves.GCSplitValve = true;
                Valves.C2ResEvac = false;
                Fans.C2TrapFan = false;
                Valves.M1BakeOut = false;
                Valves.M1DesorbIn = false;
                Valves.M2DesorbIn = false;
                Valves.An4Out = false;
                Valves.An5Out = false;
            }
            else
            {
                Valves.TurnOffAllValves();
            }

            return base.Finish();
        }

        protected override void Tick()
        {
            if (!SetValvesAndGetSuccess(EightPortValvePositions.Position10, TrapValvePositions.M1M2, LoopValvePositions.Inline))
                return;

            // Recorded only once. Later ticks, and any later step sharing these parameters, keep
            // the first time.
            if (!Parameters.PostInjectionM1M2Movement.HasValue)
                Parameters.PostInjectionM1M2Movement = DateTime.Now;

            // Both limits are seconds of elapsed step time, so equilibration lasts from 15 s to 20
            // s, which is 5 s.
            double desorbTime = 15.0;
            double equilibrateTime = 20.0;
            ControlGCSplitValve();
            if ( Elapsed.TotalSeconds < desorbTime )
            {
                Valves.M2DesorbIn = true;
                Valves.CtsPumpIsoValve = true;
                SetStatus( $"Pre M2 Bake Out. {Elapsed.TotalSeconds:N0} ({desorbTime:N0})" );
            }
            else
            {
                Valves.CtsPumpIsoValve = false;

                if( Elapsed.TotalSeconds < equilibrateTime )
                {
                    SetStatus( $"Pre M2 Bake Out Equilibration. {Elapsed.TotalSeconds:N0} ({equilibrateTime:N0})" );
                }
                else
                {
                    Valves.M1DesorbIn = true;
                    Valves.M1BakeOut = true;
                    Valves.M2DesorbIn = true;
                    StopTimer();
                }
            }
        }

        /// <summary>
        /// Does nothing unless a movement time is recorded and post-injection split is enabled.
        /// Moved at t, the valve is open at t+29 s and closed from t+30 s onward.
        /// </summary>
        private void ControlGCSplitValve()
        {
            if( Parameters.PostInjectionM1M2Movement.HasValue )
            {
                if( Method.IsPCSPostInjectionSplitEnabled )
                {
                    DateTime now = DateTime.Now;
                    if( now.Subtract(Parameters.PostInjectionM1M2Movement.Value).TotalSeconds < 30 )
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
    }
}
