/*
 * Bake-out step that holds the valves in Standby, M1M2 and Inline and drives each listed heater
 * zone to its bake-out setpoint. For BakeOutTimeOut minutes it also opens M1BakeOut, M1DesorbIn,
 * M2DesorbIn, CtsPumpIsoValve and WtToC2F3Way. Each Tick reapplies the valve positions and
 * setpoints, then either reports progress or closes those valves and stops the timer. Any
 * exception in Tick is logged and turned into a step error, and Finish turns every valve off.
 */
using System;
using Belrador.IMS.Enums;
using Belrador.Logging;
using BelraRa.Infrastructure.Directories;
using BelraRa.Infrastructure.Enums;
using BelraRa.Modules.BakeOut.Process.Parameters;
using BelraRa.Modules.Temperatures.Models;
using BelraRa.Models.Core.Base;

namespace BelraRa.Modules.BakeOut.Process.Steps
{
	internal sealed class S01_C2BakeOut : BakeOutStepBase
	{
		public S01_C2BakeOut( CoreBase core, ProcessParameters parameters ) : base( core, parameters, "C2BakeOut")
		{
			// The timeout is the bake duration plus 10 minutes, so the stop in Tick at
			// BakeOutTimeOut comes 10 minutes before it. For example, BakeOutTimeOut 30 gives 40.
			// Anything under 5 (BakeOutTimeOut below -5) is raised to 5.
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
				// C2Divert is forced off on every tick, even when the valve check below fails and
				// the tick returns early.
				Valves.C2Divert	= false;
				// If the valves cannot be set, the rest of the tick is skipped, so no heater or
				// bake valve is touched.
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
				SetError( e.Message );
			}
		}

		private void SetBakeOutTemperatures()
		{
			// The six trap and C2F zones get their setpoint through the two-argument SetSetpoint.
			// The other zones get SetHeaterMax first: 192 for both transfer lines and 255 for the
			// rest.
			Instrument.Instrument7200.TemperatureZones.Trap1.Controller.SetSetpoint( TemperaturesModel.BakeOutTrap1, 255 );
			Instrument.Instrument7200.TemperatureZones.Trap2.Controller.SetSetpoint( TemperaturesModel.BakeOutTrap2, 255 );
			Instrument.Instrument7200.TemperatureZones.C2Trap.Controller.SetSetpoint( TemperaturesModel.BakeOutC2Trap, 255 );
			Instrument.Instrument7200.TemperatureZones.C2F.Controller.SetSetpoint( TemperaturesModel.BakeOutC2F, 255 );
			Instrument.Instrument7200.TemperatureZones.WaterTrap.Controller.SetSetpoint( TemperaturesModel.BakeOutWaterTrap, 255 );
			Instrument.Instrument7200.TemperatureZones.C2FBlock.Controller.SetSetpoint( TemperaturesModel.BakeOutC2FBlock, 255 );
			Instrument.Instrument7200.TemperatureZones.M1BulkHead.Controller.SetHeaterMax( 255 );
			Instrument.Instrument7200.TemperatureZones.M1BulkHead.Controller.SetSetpoint( TemperaturesModel.BakeOutM1BulkHead );
			Instrument.Instrument7200.TemperatureZones.M2BulkHead.Controller.SetHeaterMax( 255 );
			Instrument.Instrument7200.TemperatureZones.M2BulkHead.Controller.SetSetpoint( TemperaturesModel.BakeOutM2BulkHead );
			Instrument.Instrument7200.TemperatureZones.BackRotary.Controller.SetHeaterMax( 255 );
			Instrument.Instrument7200.TemperatureZones.BackRotary.Controller.SetSetpoint( TemperaturesModel.BakeOutBackRotary );
			Instrument.Instrument7200.TemperatureZones.FrontRotary.Controller.SetHeaterMax( 255 );
			Instrument.Instrument7200.TemperatureZones.FrontRotary.Controller.SetSetpoint( TemperaturesModel.BakeOutFrontRotary );
			Instrument.Instrument7200.TemperatureZones.GCTransferLine.Controller.SetHeaterMax( 192 );
			Instrument.Instrument7200.TemperatureZones.GCTransferLine.Controller.SetSetpoint( TemperaturesModel.BakeOutGCTransferLine );
			Instrument.Instrument7200.TemperatureZones.SampleTransferLine.Controller.SetHeaterMax( 192 );
			Instrument.Instrument7200.TemperatureZones.SampleTransferLine.Controller.SetSetpoint( TemperaturesModel.BakeOutSampleTransferLine );
		}

		private void StartM1BakeOut()
		{
			Valves.M1BakeOut	= true;
			Valves.M1DesorbIn	= true;
			Valves.M2DesorbIn	= true;
			Valves.CtsPumpIsoValve	= true;
			Valves.WtToC2F3Way	= true;
		}

		private void StopM1BakeOut()
		{
			Valves.M1BakeOut	= false;
			Valves.M1DesorbIn	= false;
			Valves.M2DesorbIn	= false;
			Valves.CtsPumpIsoValve	= false;
			Valves.WtToC2F3Way	= false;
		}
	}
}
