/*
 * Moves the stream select rotary valve five times and compares the stream voltage before and
 * after. Start records the initial voltage and the clock. Tick makes one move each time more than
 * 5 seconds have passed since the last move or since Start, and stops the timer after the fifth
 * move. GenerateResults, run from Finish, reads the final voltage and publishes a pass or fail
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
	internal sealed class MoveStream : DiagnosticsStepBase<RotaryValveResultEvent, RotaryValveResultEventArgs>
	{
		private int _Count;
		private double _FinalVoltage;
		private double _InitalVoltage;
		private DateTime _LastMove;
		public MoveStream(CoreBase core, ProcessParameters parameters) : base(core, parameters, "MoveStream")
        {
        }
		protected override void GenerateResults()
		{
			StatusTypes statusType = StatusTypes.Failed;

			_FinalVoltage = VoltageSensors.Stream.Value;

            // Passes only on a drop of more than 0.07 V: from 2.50 V, a final 2.40 V is below 2.43
            // and passes, while 2.45 V fails.
            if (_FinalVoltage < _InitalVoltage - 0.07)
				statusType = StatusTypes.Passed;

			string message = string.Format("Stream Select Valve Movement I: {1}v, F: {2}v. Status: {0}", statusType.ToString(), _InitalVoltage.ToString("N2"), _FinalVoltage.ToString("N2"));

			RotaryValveResultEventArgs result = new RotaryValveResultEventArgs(statusType, RotaryValveTypes.Stream, message);

			AddResult(result);
		}

		protected override bool Start()
		{
			_Count = 1;
			_InitalVoltage = VoltageSensors.Stream.Value;
			_LastMove = DateTime.Now;
			return true;
		}

		protected override void Tick()
		{
			try
			{
				double elapsed = DateTime.Now.Subtract(_LastMove).TotalSeconds;
				// _Count runs 1 to 5 for the moves; after the fifth move it is 6, so the next tick
				// falls through to StopTimer.
				if (_Count <= 5 && elapsed > 5)
				{
					SetStatus(string.Format("Moving Stream Select Valve {0} ({1})", _Count, 5));
					Instrument.Instrument7200.RotaryValveController.MoveValve(RotaryValveTypes.Stream, 6000);
					_LastMove = DateTime.Now;
					_Count++;
				}
				else if (_Count <= 5 && elapsed <= 5)
				{
					SetStatus(string.Format("Waiting Stream Select Voltage: {0}", VoltageSensors.Stream.Value));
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
