/*
 * Manual check that all valve LEDs go dark. Each tick sets the rotary valve controller to Off and
 * asks the operator to confirm. On finish, a result for RotaryValveTypes.Off is published.
 */
using BelraRa.Infrastructure.Enums;
using BelraRa.Models.Core.Base;
using BelraRa.Modules.Diagnostics.Infrastructure.Enums;
using BelraRa.Modules.Diagnostics.Modules.Automated.Infrastructure.Events;
using BelraRa.Modules.Diagnostics.Process.Parameters;
using BelraRa.Modules.Diagnostics.Process.Steps.Base;
using System;

namespace BelraRa.Modules.Diagnostics.Process.Steps
{
    internal sealed class OffLED : DiagnosticsStepBase<RotaryValveResultEvent, RotaryValveResultEventArgs>
	{
		public OffLED(CoreBase core, ProcessParameters parameters) : base(core, parameters, "OffLED")
        {
        }
		protected override void GenerateResults()
		{
			StatusTypes statusType = StatusTypes.Failed;

			// The status is Passed only when IsSkipped is true; any other finish gives Failed.
			if (IsSkipped)
				statusType = StatusTypes.Passed;

			string message = string.Format("{0}: {1}", "Off LED Status", statusType.ToString());

			RotaryValveResultEventArgs result = new RotaryValveResultEventArgs(statusType, RotaryValveTypes.Off, message);

			AddResult(result);
		}
		protected override void Tick()
		{
			try
			{
				// Tick never calls StopTimer, so the Off command and the prompt are reissued on
				// every tick.
				Instrument.Instrument7200.RotaryValveController.SetValve(RotaryValveTypes.Off);
				SetStatus("Please verify that all LEDs are off and click continue.");
			}
			catch (Exception e)
			{
				this.SetError(e.Message, true);
			}
		}
	}
}
