/*
 * Checks that the pressure fill gas valve raises system pressure. Tick sets the eight-port, trap
 * and loop valves, takes one system pressure reading once they are set, and stops the timer when
 * Elapsed reaches 5 seconds. GenerateResults compares the final reading with the initial one and
 * publishes a ValveResultEvent.
 */
using Belrador.SL2.Models.Base;
using BelraRa.Infrastructure.Enums;
using BelraRa.Models.Core.Base;
using BelraRa.Modules.Diagnostics.Infrastructure.Enums;
using BelraRa.Modules.Diagnostics.Modules.Automated.Infrastructure.Events;
using BelraRa.Modules.Diagnostics.Process.Parameters;
using BelraRa.Modules.Diagnostics.Process.Steps.Base;
using System;

namespace BelraRa.Modules.Diagnostics.Process.Steps
{
    internal sealed class PressureFillGasValve : DiagnosticsStepBase<ValveResultEvent, ValveResultEventArgs>
	{
		private double _FinalPressure;
		private double? _InitialPressure;
		public PressureFillGasValve(CoreBase core, ProcessParameters parameters)
            : base(core, parameters, "PressureFillGasValve")
		{
			_FinalPressure = 0;
		}
		protected override void GenerateResults()
		{
			_FinalPressure = PressureSensors.System.Value;

			StatusTypes statusType = StatusTypes.Failed;
			// Needs a rise of more than 0.1 psia, so 14.70 to 14.85 passes. If no initial reading
			// exists, the lifted comparison is false and the result is Failed.
			if (_FinalPressure > _InitialPressure + 0.1)
				statusType = StatusTypes.Passed;

			// Reports "n/a" for the initial reading if Tick never got past setting the valves.
			string message = string.Format("PressureFillGasValve Status I: {1}psia F: {2}psia. Status: {0}", statusType.ToString(), _InitialPressure.HasValue ? _InitialPressure.Value.ToString("N2") : "n/a", _FinalPressure.ToString("N2"));

			ValveResultEventArgs result = new ValveResultEventArgs(statusType, ValveTypes.PressureFillGasValve, message);

			AddResult(result);
		}

		protected override bool Finish()
		{
			return base.Finish();
		}

		protected override void Tick()
		{
			try
			{
				// Returns without stopping the timer while the valves report no success, so a
				// later tick sets them again.
				if (!SetValvesAndGetSuccess(Belrador.IMS.Enums.EightPortValvePositions.Position1, TrapValvePositions.M1M2, LoopValvePositions.Inline))
					return;

				// Taken only on the first tick after the valves are set, so later ticks keep the
				// same baseline.
				if (!_InitialPressure.HasValue)
					_InitialPressure = PressureSensors.System.Value;

				if (Elapsed.TotalSeconds < 5)
				{
					SetStatus(string.Format("System Stablizing {0} ({1})", Elapsed.TotalSeconds.ToString("N0"), 5));
				}
				else
				{
					StopTimer();
				}
			}
			catch (Exception e)
			{
				this.SetError(e.Message, true);
			}
		}
	}
}
