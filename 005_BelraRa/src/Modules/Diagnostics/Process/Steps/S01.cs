/*
 * Sets the eight-port valve to Position2 with trap M1M2 and loop Inline, and stops its timer once
 * the valves report success. Its GenerateResults is empty, so it adds nothing to Results and
 * publishes nothing.
 */
using BelraRa.Infrastructure.Enums;
using BelraRa.Models.Core.Base;
using BelraRa.Modules.Diagnostics.Modules.Automated.Infrastructure.Events;
using BelraRa.Modules.Diagnostics.Process.Parameters;
using BelraRa.Modules.Diagnostics.Process.Steps.Base;

namespace BelraRa.Modules.Diagnostics.Process.Steps
{
    internal sealed class S01 : DiagnosticsStepBase<RotaryValveResultEvent, RotaryValveResultEventArgs>
	{
		public S01(CoreBase core, ProcessParameters parameters) : base(core, parameters, "S01")
        {
        }
		protected override void GenerateResults()
		{
		}
		protected override void Tick()
		{
			// On failure the timer keeps running, so a later tick tries the valves again.
			if (!SetValvesAndGetSuccess(Belrador.IMS.Enums.EightPortValvePositions.Position2, TrapValvePositions.M1M2, LoopValvePositions.Inline))
				return;

			StopTimer();
		}
	}
}
