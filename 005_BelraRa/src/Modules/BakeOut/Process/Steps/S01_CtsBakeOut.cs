/*
 * Bake-out step that keeps the valves in Standby, M1M2 and Inline. It heats the two traps, both
 * bulkheads, both rotaries and both transfer lines to their bake-out setpoints, and opens
 * M1BakeOut, M1DesorbIn and M2DesorbIn until BakeOutTimeOut minutes have elapsed. Each Tick
 * reapplies valves and setpoints, then either reports progress or closes those valves and stops
 * the timer. Exceptions are logged, traced and reported as a step error, and Finish turns every
 * valve off.
 */
using System;
using System.Diagnostics;
using Belrador.IMS.Enums;
using Belrador.Logging;
using BelraRa.Infrastructure.Directories;
using BelraRa.Infrastructure.Enums;
using BelraRa.Modules.BakeOut.Process.Parameters;
using BelraRa.Models.Core.Base;

namespace BelraRa.Modules.BakeOut.Process.Steps
{
	internal sealed class S01_CtsBakeOut : BakeOutStepBase
	{
		public S01_CtsBakeOut( CoreBase core, ProcessParameters parameters ) : base( core, parameters, "CtsBakeOut")
		{
			// The timeout is the bake duration plus 10 minutes, with a floor of 5. BakeOutTimeOut
			// 20 gives 30, and BakeOutTimeOut -7 gives 3, which is raised to 5.
			TimeOutMinutes	= TemperaturesModel.BakeOutTimeOut + 10;
			if ( TimeOutMinutes < 5 )
			{ TimeOutMinutes = 5; }
		}

		protected override bool Finish()
		{
			Valves.TurnOffAllValves();
			return base.Finish();
		}

		protected override void Tick()
		{
			try
			{
				Valves.C2Divert	= false;
				// A failed valve move ends the tick before any heater or bake valve is touched,
				// but C2Divert has already been cleared above.
				if ( !SetValvesAndGetSuccess( EightPortValvePositions.Standby, TrapValvePositions.M1M2, LoopValvePositions.Inline ) ) { return; }
				SetBakeOutTemperatures();
				if ( Elapsed.TotalMinutes < TemperaturesModel.BakeOutTimeOut )
				{
					StartM1BakeOut();
					SetStatusByMinutes( "System Bake Out", Elapsed.TotalMinutes, TemperaturesModel.BakeOutTimeOut );
				}
				else
				{
					StopM1BakeOut();
					StopTimer();
				}
			}
			catch ( Exception e )
			{
				DebugLog.WriteToLog( Paths.Current.Logs, e );
				Trace.WriteLine( e.Message );
				SetError( e.Message );
			}
		}

		private void SetBakeOutTemperatures()
		{
			Instrument.Instrument7200.TemperatureZones.Trap1.Controller.SetHeaterMax( 255 );
			Instrument.Instrument7200.TemperatureZones.Trap1.Controller.SetSetpoint( TemperaturesModel.BakeOutTrap1 );
			Instrument.Instrument7200.TemperatureZones.Trap2.Controller.SetHeaterMax( 255 );
			Instrument.Instrument7200.TemperatureZones.Trap2.Controller.SetSetpoint( TemperaturesModel.BakeOutTrap2 );
			Instrument.Instrument7200.TemperatureZones.M1BulkHead.Controller.SetHeaterMax( 255 );
			Instrument.Instrument7200.TemperatureZones.M1BulkHead.Controller.SetSetpoint( TemperaturesModel.BakeOutM1BulkHead );
			Instrument.Instrument7200.TemperatureZones.M2BulkHead.Controller.SetHeaterMax( 255 );
			Instrument.Instrument7200.TemperatureZones.M2BulkHead.Controller.SetSetpoint( TemperaturesModel.BakeOutM2BulkHead );
			Instrument.Instrument7200.TemperatureZones.BackRotary.Controller.SetHeaterMax( 255 );
			Instrument.Instrument7200.TemperatureZones.BackRotary.Controller.SetSetpoint( TemperaturesModel.BakeOutBackRotary );
			Instrument.Instrument7200.TemperatureZones.FrontRotary.Controller.SetHeaterMax( 255 );
			Instrument.Instrument7200.TemperatureZones.FrontRotary.Controller.SetSetpoint( TemperaturesModel.BakeOutFrontRotary );
			// Heater max differs per zone: 255 for the traps, bulkheads and rotaries, 180 for the
			// GC transfer line and 192 for the sample transfer line.
			Instrument.Instrument7200.TemperatureZones.GCTransferLine.Controller.SetHeaterMax( 180 );
			Instrument.Instrument7200.TemperatureZones.GCTransferLine.Controller.SetSetpoint( TemperaturesModel.BakeOutGCTransferLine );
			Instrument.Instrument7200.TemperatureZones.SampleTransferLine.Controller.SetHeaterMax( 192 );
			Instrument.Instrument7200.TemperatureZones.SampleTransferLine.Controller.SetSetpoint( TemperaturesModel.BakeOutSampleTransferLine );
		}

		private void StartM1BakeOut()
		{
			Valves.M1BakeOut	= true;
			Valves.M1DesorbIn	= true;
			Valves.M2DesorbIn	= true;
		}

		private void StopM1BakeOut()
		{
			Valves.M1BakeOut	= false;
			Valves.M1DesorbIn	= false;
			Valves.M2DesorbIn	= false;
		}
	}
}
