/*
 * Leak check on the system line in two 15-second phases measured by Elapsed. Tick shows a
 * stabilizing countdown, then records the system pressure once and shows leak-check progress until
 * 30 seconds, then stops the timer. GenerateResults, run from Finish, passes when the final system
 * pressure is within 0.1 psia of the initial reading, and publishes a PressureSensorResultEvent
 * for the system sensor.
 */
using System;
using Belrador.SL2.Models.Base;
using BelraRa.Infrastructure.Enums;
using BelraRa.Models.Core.Base;
using BelraRa.Modules.Diagnostics.Infrastructure.Enums;
using BelraRa.Modules.Diagnostics.Modules.Automated.Infrastructure.Enums;
using BelraRa.Modules.Diagnostics.Modules.Automated.Infrastructure.Events;
using BelraRa.Modules.Diagnostics.Process.Parameters;
using BelraRa.Modules.Diagnostics.Process.Steps.Base;
using Belrador.Common.Functions.Mathematics;
using Range = Belrador.Common.Functions.Mathematics.Range;
using Belrador.Common.Extensions;

namespace BelraRa.Modules.Diagnostics.Process.Steps
{
    internal sealed class SystemLeakCheck : DiagnosticsStepBase<PressureSensorResultEvent, PressureSensorResultEventArgs>
	{
		private double? _InitialPressure;
		private double _FinalPressure;
		private const double STABILIZE = 15;
		/// <summary>
		/// Only shown in the status text; the phase actually ends at STABILIZE * 2.
		/// </summary>
		private const double LEAKCHECK = 15;
		public SystemLeakCheck(CoreBase core, ProcessParameters parameters)
			: base(core, parameters, "SystemLeakCheck")
		{
			_FinalPressure = 0;
		}
		protected override void GenerateResults()
		{
			_FinalPressure = PressureSensors.System.Value;

			// Plus or minus 0.1 psia around the initial reading: from 15.00 the range is 14.90 to
			// 15.10, so 15.05 passes and 15.20 fails.
			Range range = new Range(_InitialPressure.Value - 0.1, _InitialPressure.Value + 0.1);
			StatusTypes statusType = StatusTypes.Failed;
			if (range.ContainsValue(_FinalPressure, true))
				statusType = StatusTypes.Passed;

			string message = string.Format("System Leak Check I: {1}psia F: {2}psia. Status: {0}", statusType.ToString(), _InitialPressure.Value.ToString("N2"), _FinalPressure.ToString("N2"));

			PressureSensorResultEventArgs result = new PressureSensorResultEventArgs(statusType, PressureSensorTypes.System, message);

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
				if (Elapsed.TotalSeconds < STABILIZE)
				{
					SetStatus(string.Format("System Stablizing {0} ({1})", Elapsed.TotalSeconds.ToString("N0"), STABILIZE));
				}
				else
				{
					// Read once, on the first tick after 15 seconds, so the baseline does not move
					// during the check.
					if (!_InitialPressure.HasValue)
						_InitialPressure = PressureSensors.System.Value;

					if (Elapsed.TotalSeconds < (STABILIZE * 2))
						SetStatus(string.Format("Leak Checking System {0} ({1})", (Elapsed.TotalSeconds - STABILIZE).ToString("N0"), LEAKCHECK));
					else
						StopTimer();
				}
			}
			catch (Exception e)
			{
				this.SetError(e.Message, true);
			}
		}

		protected override bool Start()
		{
			return true;
		}
	}
}
