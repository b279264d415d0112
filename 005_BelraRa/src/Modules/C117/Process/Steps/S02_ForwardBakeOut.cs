/*
 * C117 step that bakes trap 1 and the C2 trap forward while trap 2 stays idle and C2F and the
 * water trap are held at 25. On each Tick the bulkheads and rotaries get their bake-out setpoints.
 * For BakeOutTimeOut minutes it opens M2DesorbIn, CtsPumpIsoValve and CtsEvacControlValve. It then
 * closes them, idles trap 1 and the C2 trap, and stops the timer. Start opens GCSplitValve and may
 * first move a 7650 sampler to its F1 bake position. Finish and a timeout idle the heated traps
 * and turn off all valves and fans.
 */
using Belrador.IMS.Enums;
using BelraRa.Infrastructure.Enums;
using BelraRa.Modules.C117.Process.Parameters;
using BelraRa.Models.Core.Base;

namespace BelraRa.Modules.C117.Process.Steps
{
	internal class S02_ForwardBakeOut : C117StepBase
	{
		public S02_ForwardBakeOut( CoreBase core, C117Parameters parameters ) : base( core, parameters, "0" )
		{
			Description = "M1 C2 Trap Forward Bake Out";
			// The timeout is BakeOutTimeOut plus 5 with a floor of 5, so BakeOutTimeOut 40 gives
			// 45.
			TimeOutMinutes	= Parameters.Temperatures.BakeOutTimeOut + 5;
			if ( TimeOutMinutes < 5 )
			{ TimeOutMinutes = 5; }
		}

		protected override void UpdateCSVStepValues()
		{
			UpdateCSVItem( "Duration", "Bake out time" );
			UpdateCSV_IMSValvePositions( EightPortValvePositions.Standby, TrapValvePositions.M1M2, LoopValvePositions.Inline );
			UpdateCSVItem( "Trap1", "Bake Out" );
			UpdateCSVItem( "Trap2", "Idle" );
			UpdateCSVItem( "C2Trap", "Bake Out" );
			UpdateCSVItem( "C2F", 25 );
			UpdateCSVItem( "WaterTrap", 25 );
			UpdateCSVItem( "M1BulkHead", "Bake Out" );
			UpdateCSVItem( "M2BulkHead", "Bake Out" );
			UpdateCSVItem( "FrontRotary", "Bake Out" );
			UpdateCSVItem( "BackRotary", "Bake Out" );
		}

		protected override bool Finish()
		{
			ControlHeater1( Parameters.Temperatures.IdleTrap1, 0, 3, 3 );
			ControlC2Trap( Parameters.Temperatures.IdleC2Trap, 0, 3, 3 );
			Valves.TurnOffAllValves();
			TurnOffAllFans();
			return base.Finish();
		}

		protected override void OnTimeOut()
		{
			Finish();
			base.OnTimeOut();
		}


		protected override void ControlC2FTrap()
		{ ControlC2FTrap( 25, 0, 3, 3 ); }

		protected override void ControlC2Trap()
		{
			ControlC2Trap( Parameters.Temperatures.BakeOutC2Trap, 255, 3, 3 );
		}

		protected override void ControlTrap1()
		{
			// Trap 1 uses heater max 127 here, while the C2 trap bake uses 255.
			ControlHeater1( Parameters.Temperatures.BakeOutTrap1, 127, 3, 3 );
		}

		protected override void ControlTrap2()
		{
			ControlHeater2( Parameters.Temperatures.IdleTrap2, 0, 3, 3 );
		}

		protected override void ControlWaterTrap()
		{ ControlWaterTrap( 25, 0, 3, 3 ); }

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
				StartBakeOut();
				SetStatusByMinutes( "M1 & C2 Trap Forward Bake", Elapsed.TotalMinutes, Parameters.Temperatures.BakeOutTimeOut );
			}
			else
			{
				StopBakeOut();
				// Trap 1 and the C2 trap are idled here as soon as the bake time ends, and Finish
				// repeats the same calls.
				ControlHeater1( Parameters.Temperatures.IdleTrap1, 0, 3, 3 );
				ControlC2Trap( Parameters.Temperatures.IdleC2Trap, 0, 3, 3 );
				StopTimer();
			}
		}

		private void StartBakeOut()
		{
			Valves.M2DesorbIn			= true;
			Valves.CtsPumpIsoValve		= true;
			Valves.CtsEvacControlValve	= true;
		}

		private void StopBakeOut()
		{
			Valves.M2DesorbIn			= false;
			Valves.CtsPumpIsoValve		= false;
			Valves.CtsEvacControlValve	= false;
		}

		protected override bool Start()
		{
			// The result of base.Start is returned on both success paths. When the F1 move fails,
			// false is returned instead and GCSplitValve is left untouched.
			bool success	= base.Start();
			// The F1 path is taken only when the configuration enables 7650 F1 bake flush and
			// GetIs7650Sample is true. On that path the 7650 LoopValve and GCSplitValve open only
			// if GotoF1BakePosition succeeds.
			if ( Parameters.Configuration.Is7650F1BakeFlushEnabled && GetIs7650Sample() )
			{
				bool stepSuccess = GotoF1BakePosition();
				if ( stepSuccess )
				{
					Instrument.Instrument7650.Valves.LoopValve = true;
					Valves.GCSplitValve = true;
					return success;
				}
				else
				{ return stepSuccess; }
			}
			else
			{
				Valves.GCSplitValve = true;
				return success;
			}
		}
	}
}
