/*
 * Flushes the sample path before trapping and, for heated samples in the oven, starts oven
 * heating. Start and Tick both end the step at once when the sample volume is zero or pre-flush is
 * disabled. Start moves a T-tray sample to its sample position, or moves a heated A/B-tray sample
 * into the oven, which sets IsSampleInOven. Tick then either holds the evacuation valve open for
 * the pre-flush duration or, for a heated sample in the oven, sets the oven heater and setpoint. A
 * sample in the oven skips the timed flush.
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
    internal sealed class S18_SampleFlush : CtsStepBase
    {
        public S18_SampleFlush( Models.Core.Base.CoreBase core, CtsParameters parameters ) : base( core, parameters, "18" )
        {
            // A new step always starts with the sample counted as outside the oven.
            IsSampleInOven = false;
        }

        /// <summary>
        /// Set only by MoveToOven, after the robot command returns without throwing.
        /// </summary>
        public bool IsSampleInOven { get; private set; }

        #region Methods Overrides

        protected override bool Finish()
        {
            RecordEndOfStepData();
            // With post-injection split enabled, unicards four and five are cleared and the listed
            // valves are set one by one, leaving the GC split valve open. Otherwise every valve is
            // turned off.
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

        protected override bool Start()
        {
            base.Start();

            // A zero volume still lets the step start. Tick then stops the timer on its first
            // call.
            if( SequenceItem.SampleVolume == 0 )
            {
                return true;
            }

            if( !Method.IsASPreFlushEnabled )
            {
                return true;
            }

            if( SequenceItem.Tray == TrayTypes.T )
            {
                // The T-tray path never sets IsSampleInOven, so Tick treats this sample as outside
                // the oven and runs the timed flush.
                return GotoSamplePosition( Method.IsSampleHeated );
            }

            // Unheated A/B samples and other trays start without any move.
            if( ( SequenceItem.Tray == TrayTypes.A || SequenceItem.Tray == TrayTypes.B ) && Method.IsSampleHeated )
            {
                return MoveToOven();
            }

            return true;
        }

        protected override void Tick()
        {
            if( SequenceItem.SampleVolume == 0 )
            {
                StopTimer();
                return;
            }

            if( !Method.IsASPreFlushEnabled )
            {
                StopTimer();
                return;
            }

            if (!SetValvesAndGetSuccess(GetStreamSelectPosition(), TrapValvePositions.M2M3, LoopValvePositions.Inline))
                return;

            // The trap 2 desorb setpoint is resent on every tick once the valves are in place,
            // before either flush branch runs.
            Instrument.Instrument7200.TemperatureZones.Trap2.Controller.SetSetpoint(Method.Trap2DesorbTemperature);

            if (!IsSampleInOven)
            {
                // With SamplePreflushDuration of 30, ticks below 30 s of elapsed time keep the
                // valve open and return. The first tick at 30 s or later closes the valve and
                // stops the timer.
                if (Elapsed.TotalSeconds < Method.SamplePreflushDuration)
                {
                    Valves.CtsEvacControlValve = true;
                    SetStatus("Flushing with Sample");
                    return;
                }
                else
                {
                    Valves.CtsEvacControlValve = false;
                }
            }
            else if (Method.IsSampleHeated)
            {
                // The oven heater maximum is limited to 200 before its setpoint is set.
                Instrument.Instrument7650.TemperatureZones.Oven.Controller.SetHeaterMax(200);
                Instrument.Instrument7650.TemperatureZones.Oven.Controller.SetSetpoint(Method.OvenTemperature);
            }

            StopTimer();
        }

        #endregion

        #region Helper Methods

        /// <summary>
        /// Returns false only when the robot command throws. When inlet one is not the 7650, or the
        /// 7650 is not communicating, it returns true without moving, so the sample stays counted
        /// as outside the oven.
        /// </summary>
        private bool MoveToOven()
        {
            var inletOne = Configuration.InletOneValue;
            if (inletOne == InletTypes.E7650)
            {
                if (Method.IsSampleHeated && Instrument.Communication.Is7650Communicating)
                {
                    SetStatus("Moving Sample to Oven");

                    try
                    {
                        Instrument.Instrument7650.RobotCommands.MoveToOven(SequenceItem.PositionName);
                        IsSampleInOven = true;
                    }
                    catch (Exception ex)
                    {
                        SetError(ex.Message);
                        return false;
                    }
                }
            }

            return true;
        }

        #endregion
    }
}
