/*
 * C117 reverse bake step. With the valves in Standby, M1M2 and Inline, it heats trap 1, trap 2,
 * both bulkheads and both rotaries to their bake-out setpoints. Meanwhile C2F, the C2 trap and the
 * water trap are held at 25, and M1BakeOut, M1DesorbIn and M2DesorbIn are opened for
 * BakeOutTimeOut minutes. UpdateCSVStepValues records the same settings for the step CSV. When
 * time is up, the bake valves close and the timer stops. Finish or a timeout returns trap 2 to
 * idle and turns all valves off.
 */
using Belrador.IMS.Enums;
using BelraRa.Infrastructure.Enums;
using BelraRa.Modules.C117.Process.Parameters;
using BelraRa.Models.Core.Base;

namespace BelraRa.Modules.C117.Process.Steps
{
	internal sealed class S01_ReverseBakeOut : C117StepBase
	{
		public S01_ReverseBakeOut( CoreBase core, C117Parameters parameters ) : base( core, parameters, "0")
		{
			Description = "M1 & M2 Reverse Bake";
			// The timeout margin here is 5 minutes, so BakeOutTimeOut 30 gives 35. Anything below
			// 5 is raised to 5.
			TimeOutMinutes	= Parameters.Temperatures.BakeOutTimeOut + 5;
			if ( TimeOutMinutes < 5 )
			{ TimeOutMinutes = 5; }
		}

		protected override void UpdateCSVStepValues()
		{
			UpdateCSVItem( "Duration", "Bake out time" );
			UpdateCSV_IMSValvePositions( EightPortValvePositions.Standby, TrapValvePositions.M1M2, LoopValvePositions.Inline );
			UpdateCSVItem( "Trap1", "Bake Out" );
			UpdateCSVItem( "Trap2", "Bake Out" );
			UpdateCSVItem( "C2Trap", 25 );
			UpdateCSVItem( "C2F", 25 );
			UpdateCSVItem( "WaterTrap", 25 );
			UpdateCSVItem( "M1BulkHead", "Bake Out" );
			UpdateCSVItem( "M2BulkHead", "Bake Out" );
			UpdateCSVItem( "FrontRotary", "Bake Out" );
			UpdateCSVItem( "BackRotary", "Bake Out" );
			UpdateCSVItem( "M1BakeOut", ConvertTrueFalseToOnOff( true ) );
			UpdateCSVItem( "M1DesorbIn", ConvertTrueFalseToOnOff( true ) );
			UpdateCSVItem( "M2DesorbIn", ConvertTrueFalseToOnOff( true ) );
		}

		protected override bool Finish()
		{
			ControlHeater2( Parameters.Temperatures.IdleTrap2, 0, 3, 3 );
			Valves.TurnOffAllValves();
			return base.Finish();
		}

		protected override void ControlC2FTrap()
		{
			// The first argument, 25, matches the C2F value written in UpdateCSVStepValues.
			ControlC2FTrap( 25, 0, 3, 3 );
		}

		protected override void ControlC2Trap()
		{
			ControlC2Trap( 25, 255, 3, 3 );
		}

		protected override void ControlTrap1()
		{
			// Fan 1 is switched off before trap 1 is driven to its bake-out setpoint with heater
			// max 255.
			Fans.Fan1	= false;
			Instrument.Instrument7200.TemperatureZones.Trap1.Controller.SetHeaterMax( 255 );
			Instrument.Instrument7200.TemperatureZones.Trap1.Controller.SetSetpoint( Parameters.Temperatures.BakeOutTrap1 );
		}

		protected override void ControlTrap2()
		{
			Fans.Fan2	= false;
			Instrument.Instrument7200.TemperatureZones.Trap2.Controller.SetHeaterMax( 255 );
			Instrument.Instrument7200.TemperatureZones.Trap2.Controller.SetSetpoint( Parameters.Temperatures.BakeOutTrap2 );
		}

		protected override void ControlWaterTrap()
		{ ControlWaterTrap( 25, 0, 3, 3 ); }

		protected override void OnTimeOut()
		{
			// Finish runs before base.OnTimeOut, so trap 2 is idled and all valves are off even
			// when the step ends by timeout.
			Finish();
			base.OnTimeOut();
		}

		protected override void Tick()
		{
			if ( !SetValvesAndGetSuccess( EightPortValvePositions.Standby, TrapValvePositions.M1M2, LoopValvePositions.Inline ) ) { return; }
			// While the bake is still running, the tick ends here. Only when IsDefaultBakeOut
			// returns false are the bake valves closed and the timer stopped.
			if ( IsDefaultBakeOut() ) { return; }
			StopM1BakeOut();
			StopTimer();
		}

		/// <summary>
		/// Besides answering whether the bake is still running, this applies every bake-out
		/// setpoint and the trap control on each call. It opens the bake valves and reports
		/// progress while Elapsed is under BakeOutTimeOut minutes, returning true in that case.
		/// </summary>
		private bool IsDefaultBakeOut()
		{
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
				SetStatusByMinutes( "M1 M2 Reverse Bake", Elapsed.TotalMinutes, Parameters.Temperatures.BakeOutTimeOut );
				return true;
			}
			return false;
		}

		private void StartBakeOut()
		{
			// C2FCarrier, UltraLightPurgeGas and CtsPumpIsoValve are held closed while the M1 and
			// M2 valves are open.
			Valves.M1BakeOut			= true;
			Valves.M1DesorbIn			= true;
			Valves.M2DesorbIn			= true;
			Valves.C2FCarrier			= false;
			Valves.UltraLightPurgeGas	= false;
			Valves.CtsPumpIsoValve		= false;
		}
		private void StopM1BakeOut()
		{
			Valves.M1BakeOut			= false;
			Valves.M1DesorbIn			= false;
			Valves.M2DesorbIn			= false;
			Valves.C2FCarrier			= false;
			Valves.UltraLightPurgeGas	= false;
			Valves.CtsPumpIsoValve		= false;
		}
	}
}
