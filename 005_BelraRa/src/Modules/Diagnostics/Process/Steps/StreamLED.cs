/*
 * Manual check of the stream select LED. Each tick selects the stream valve on the rotary valve
 * controller and prompts the operator to confirm the LED is visible. Finish publishes a stream
 * result.
 */
using System;
using BelraRa.Infrastructure.Enums;
using BelraRa.Modules.Diagnostics.Infrastructure.Enums;
using BelraRa.Modules.Diagnostics.Modules.Automated.Infrastructure.Events;
using BelraRa.Modules.Diagnostics.Process.Parameters;
using BelraRa.Modules.Diagnostics.Process.Steps.Base;
using BelraRa.Models.Core.Base;
using Belrador.SL2.Models.Base;

namespace BelraRa.Modules.Diagnostics.Process.Steps
{
	internal sealed class StreamLED : DiagnosticsStepBase<RotaryValveResultEvent, RotaryValveResultEventArgs>
	{
		public StreamLED(CoreBase core, ProcessParameters parameters) : base(core, parameters, "StreamLED")
        {
        }
		protected override void GenerateResults()
		{
			StatusTypes statusType = StatusTypes.Failed;

			// Passed only when IsSkipped is true; any other finish yields Failed.
			if (IsSkipped)
				statusType = StatusTypes.Passed;

			string message = string.Format("{0}: {1}", "Stream Select LED Status", statusType.ToString());

			RotaryValveResultEventArgs result = new RotaryValveResultEventArgs(statusType, RotaryValveTypes.Stream, message);

			AddResult(result);
		}
		protected override void Tick()
		{
			try
			{
				// Tick never calls StopTimer, so the selection and the prompt are repeated on
				// every tick.
				Instrument.Instrument7200.RotaryValveController.SetValve(RotaryValveTypes.Stream);
				SetStatus("Please verify that Stream Select LED is visible and click continue.");
			}
			catch (Exception e)
			{
				this.SetError(e.Message, true);
			}
		}
	}
}
