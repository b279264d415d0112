/*
 * Holds the post-injection delay, timed from the sample's recorded inject time rather than from
 * step start. During the delay, both traps are held at trapping temperatures with a heater maximum
 * of 25 and the reservoir is evacuated. While either trap reads above 100, M2 desorb and the
 * evacuation valve are open. Once the delay has passed, fans 1 and 2 go off and the timer stops.
 * Finish closes the 7650 loop valve, turns all valves off and sends the method transfer-line and
 * oven setpoints, then the 7200 idle setpoints.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Belrador.Instruments.AutoSamplers.E7650.Enums;
using Belrador.SL2.Controllers;
using Belrador.IMS.Enums;
using BelraRa.Infrastructure.Enums;
using BelraRa.Modules.Cts.Process.Parameters;
using BelraRa.Modules.Temperatures.Models;

namespace BelraRa.Modules.Cts.Process.Steps
{
    [ExcludeFromCodeCoverage]
    internal sealed class S21_Delay : CtsStepBase
    {
        public S21_Delay( Models.Core.Base.CoreBase core, CtsParameters parameters ) : base( core, parameters, "21" )
        {
            // The timeout counts from step start while the delay counts from inject time, so a
            // sample injected well before this step leaves margin beyond the 5 extra minutes.
            TimeOutMinutes = Method.PostInjectDelayDuration + 5;

            if( TimeOutMinutes < 5 )
                TimeOutMinutes = 5;
        }

        protected override bool Finish()
        {
            RecordEndOfStepData();
            if( Instrument.Instrument7650.IsCommunicating ) Instrument.Instrument7650.Valves.LoopValve = false;

            Valves.TurnOffAllValves();
            // The idle setpoints are sent after these. For a non-7650 sample, the 7200 sample
            // transfer line therefore ends at its idle setpoint, not the method value.
            SetTransferLineSetpoints();
            SetIdleTemperatureSetpoints();
            return base.Finish();
        }

        protected override void Tick()
        {
            if (!SetValvesAndGetSuccess(EightPortValvePositions.Position10, TrapValvePositions.M1M2, LoopValvePositions.Inline))
                return;

            // Without a recorded inject time, the step ends on its first tick after valve
            // positioning.
            if ( !Parameters.SequenceItem.InjectTime.HasValue )
            {
                StopTimer();
                return;
            }

            if ( Method.IsExtendedGCSplitValveEnabled )
                Valves.GCSplitValve = true;

            IsEvacuatingReservoir( true );

            // No heater timeout is passed here, unlike the bake-out steps.
            const byte maxHeaterValue = 25;
            const byte heaterDelta = 3;
            ControlHeater1( Method.Trap1TrappingTemperature, maxHeaterValue, heaterDelta );
            ControlHeater2( Method.Trap2TrappingTemperature, maxHeaterValue, heaterDelta );

            DateTime now = DateTime.Now;
            // Injected at 10:00 with a 2-minute delay, ticks before 10:02 stay in this branch, and
            // the first tick at 10:02 or later ends the step.
            if ( now.Subtract( Parameters.SequenceItem.InjectTime.Value ).TotalMinutes < Method.PostInjectDelayDuration )
            {
                // Either trap reading above 100 opens the valves. Both must be at 100 or below for
                // them to close.
                if ( Instrument.Instrument7200.TemperatureZones.Trap1.Value > 100 ||
                     Instrument.Instrument7200.TemperatureZones.Trap2.Value > 100 )
                    StartM1BakeOut();
                else
                    StopM1BakeOut();

                // Time is read again so the status shows the latest elapsed minutes.
                now = DateTime.Now;
                SetStatusByMinutes("Post Injection Delay",now.Subtract(Parameters.SequenceItem.InjectTime.Value).TotalMinutes, Method.PostInjectDelayDuration );
            }
            else
            {
                Fans.Fan1 = false;
                Fans.Fan2 = false;
                StopTimer();
            }
        }

        private void SetIdleTemperatureSetpoints()
        {
            Instrument.Instrument7200.TemperatureZones.Trap1.Controller.SetSetpoint( TemperaturesModel.IdleTrap1 );
            Instrument.Instrument7200.TemperatureZones.Trap2.Controller.SetSetpoint( TemperaturesModel.IdleTrap2 );

            Instrument.Instrument7200.TemperatureZones.M1BulkHead.Controller.SetSetpoint( TemperaturesModel.IdleM1BulkHead );
            Instrument.Instrument7200.TemperatureZones.M2BulkHead.Controller.SetSetpoint( TemperaturesModel.IdleM2BulkHead );

            Instrument.Instrument7200.TemperatureZones.BackRotary.Controller.SetSetpoint( TemperaturesModel.IdleBackRotary );
            Instrument.Instrument7200.TemperatureZones.FrontRotary.Controller.SetSetpoint( TemperaturesModel.IdleFrontRotary );

            Instrument.Instrument7200.TemperatureZones.SampleTransferLine.Controller.SetSetpoint( TemperaturesModel.IdleSampleTransferLine );
            Instrument.Instrument7200.TemperatureZones.GCTransferLine.Controller.SetSetpoint( TemperaturesModel.IdleGCTransferLine );
        }

        private void SetTransferLineSetpoints()
        {
            if( GetIs7650Sample() )
            {
                Instrument.Instrument7650.TemperatureZones.Oven.Controller.SetSetpoint( Method.OvenTemperature );
                // Water and oil ovens get a heater maximum of 127, and any other oven type gets 0.
                if( Parameters.Configuration.OvenType == OvenTypes.Water) Instrument.Instrument7650.TemperatureZones.Oven.Controller.SetHeaterMax( 127 );
                else if( Parameters.Configuration.OvenType == OvenTypes.Oil) Instrument.Instrument7650.TemperatureZones.Oven.Controller.SetHeaterMax( 127 );
                else Instrument.Instrument7650.TemperatureZones.Oven.Controller.SetHeaterMax( 0 );

                Instrument.Instrument7650.TemperatureZones.TransferLine.Controller.SetSetpoint( Method.TransferLineTemperature );
                Instrument.Instrument7650.TemperatureZones.Gripper.Controller.SetSetpoint( Method.GripperTemperature );
                Instrument.Instrument7650.TemperatureZones.TransferLineTo7200.Controller.SetSetpoint( Method.TransferLineTo7200Temperature );
            }
            else
            {
                Instrument.Instrument7200.TemperatureZones.SampleTransferLine.Controller.SetSetpoint( Method.SampleTransferLineTemperature );
            }
        }

        private void StartM1BakeOut()
        {
            // As in the forward bake-out, the M1 valves are closed and only M2 desorb and the
            // evacuation valve open.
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
