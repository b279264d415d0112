/*
 * C117 step that bakes C2F and the water trap, idles trap 1, trap 2 and the C2 trap, and drives
 * the bulkheads and rotaries to bake-out setpoints on each Tick, with the valves held in Standby,
 * M1M2 and Inline. For BakeOutTimeOut minutes it opens M2DesorbIn, C2FCarrier and
 * UltraLightPurgeGas and reports progress. It then closes them and stops the timer. Finish
 * switches C2FCarrier on between turning off the unicard Four and Six valves.
 */
using Belrador.IMS.Enums;
using BelraRa.Infrastructure.Enums;
using BelraRa.Modules.C117.Process.Parameters;
using BelraRa.Models.Core.Base;

namespace BelraRa.Modules.C117.Process.Steps
{
	internal class S03_UltraLightBakeOut : C117StepBase
	{
		public S03_UltraLightBakeOut( CoreBase core, C117Parameters parameters ) : base( core, parameters, "0" )
		{
			// No TimeOutMinutes is set here, unlike the other bake steps shown, so this step keeps
			// whatever value its base gives.
			Description		= "UltraLight Bake Out";
		}

		protected override void UpdateCSVStepValues()
		{
			UpdateCSVItem( "Duration", "Bake out time" );
			UpdateCSV_IMSValvePositions( EightPortValvePositions.Standby, TrapValvePositions.M1M2, LoopValvePositions.Inline );
			UpdateCSVItem( "Trap1", "Idle" );
			UpdateCSVItem( "Trap2", "Idle" );
			UpdateCSVItem( "C2Trap", "Idle" );
			UpdateCSVItem( "C2F", "Bake Out" );
			UpdateCSVItem( "WaterTrap", "Bake Out" );
			UpdateCSVItem( "M1BulkHead", "Bake Out" );
			UpdateCSVItem( "M2BulkHead", "Bake Out" );
			UpdateCSVItem( "FrontRotary", "Bake Out" );
			UpdateCSVItem( "BackRotary", "Bake Out" );
		}

		protected override bool Finish()
		{
			// C2FCarrier is switched on between the two unicard turn-offs, not left closed as in
			// the stop branch of Tick.
			Valves.TurnOffValves( UnicardTypes.Four, false );
			Valves.C2FCarrier		= true;
			Valves.TurnOffValves( UnicardTypes.Six, false );
			return base.Finish();
		}

		protected override void ControlC2FTrap()
		{
			// The C2F fan is turned off before the heater is set to its bake-out setpoint with
			// heater max 255.
			Fans.C2FFan		= false;
			Instrument.Instrument7200.TemperatureZones.C2F.Controller.SetHeaterMax( 255 );
			Instrument.Instrument7200.TemperatureZones.C2F.Controller.SetSetpoint( Parameters.Temperatures.BakeOutC2F );
		}

		protected override void ControlC2Trap()
		{
			ControlC2Trap( Parameters.Temperatures.IdleC2Trap, 0, 3, 3 );
		}

		protected override void ControlTrap1()
		{
			ControlHeater1( Parameters.Temperatures.IdleTrap1, 0, 3, 3 );
		}

		protected override void ControlTrap2()
		{
			ControlHeater2( Parameters.Temperatures.IdleTrap2, 0, 3, 3 );
		}

		protected override void ControlWaterTrap()
		{ ControlWaterTrap( Parameters.Temperatures.BakeOutWaterTrap, 255, 3, -1 ); }

		protected override void Tick()
		{
			if ( !SetValvesAndGetSuccess( EightPortValvePositions.Standby, TrapValvePositions.M1M2, LoopValvePositions.Inline ) ) { return; }
			Instrument.Instrument7200.TemperatureZones.M1BulkHead.Controller.SetHeaterMax( 255 );
			Instrument.Instrument7200.TemperatureZones.M1BulkHead.Controller.SetSetpoint( Parameters.Temperatures.BakeOutM1BulkHead );
			Instrument.Instrument7200.TemperatureZones.M2BulkHead.Controller.SetHeaterMax( 255 );
			Instrument.Instrument7200.TemperatureZones.M2BulkHead.Controller.SetSetpoint( Parameters.Temperatures.BakeOutM2BulkHead );
			Instrument.Instrument7200.TemperatureZones.FrontRotary.Controller.SetHeaterMax( 255 );
			Instrument.Instrument7200.TemperatureZones.FrontRotary.Controller.SetSetpoint( Parameters.Temperatures.BakeOutFrontRotary );
			Instrument.Instrument7200.TemperatureZones.BackRotary.Controller.SetHeaterMax( 255 );
			Instrument.Instrument7200.TemperatureZones.BackRotary.Controller.SetSetpoint( Parameters.Temperatures.BakeOutBackRotary );
			ControlAllTraps();
			if ( Elapsed.TotalMinutes < Parameters.Temperatures.BakeOutTimeOut )
			{
				Valves.M2DesorbIn		= true;
				Valves.C2FCarrier		= true;
				Valves.UltraLightPurgeGas	= true;
				// Progress shows elapsed and total minutes with two decimals in the current
				// culture, for example "Ultra Light BakeOut. 12.50 (30.00)". N2 also inserts group
				// separators for large values.
				SetStatus( string.Format( "Ultra Light BakeOut. {0} ({1})", Elapsed.TotalMinutes.ToString( "N2" ), Parameters.Temperatures.BakeOutTimeOut.ToString( "N2" ) ) );
			}
			else
			{
				Valves.M2DesorbIn		= false;
				Valves.C2FCarrier		= false;
				Valves.UltraLightPurgeGas	= false;
				StopTimer();
			}
		}
	}
}
