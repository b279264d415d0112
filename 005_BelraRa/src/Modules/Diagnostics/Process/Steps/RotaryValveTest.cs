/*
 * Generic step that drives a trap or loop rotary valve to one position and checks that the
 * controller reports that position. The constructor stores the valve type and the position, whose
 * name becomes the step Description. Start reads the trap voltage, and Tick sets the valves and
 * stops once they report success. GenerateResults compares the reported position name with the
 * requested one, publishes a RotaryValvePositionResultEvent for TPosition and appends the result
 * to Results.
 */
using Belrador.SL2.Models.Base;
using BelraRa.Infrastructure.Enums;
using BelraRa.Models.Core.Base;
using BelraRa.Modules.Diagnostics.Infrastructure.Enums;
using BelraRa.Modules.Diagnostics.Modules.Automated.Infrastructure.Events;
using BelraRa.Modules.Diagnostics.Process.Parameters;
using BelraRa.Modules.Diagnostics.Process.Steps.Base;
using Prism.Events;
using System;

namespace BelraRa.Modules.Diagnostics.Process.Steps
{
    internal sealed class RotaryValveTest<TEvent, TEventArgs, TPosition> : DiagnosticsStepBase<TEvent, TEventArgs>
		where TEvent : PubSubEvent<TEventArgs>, new()
		where TEventArgs : EventArgs, new()
	{
		private double _FinalVoltage;
		private double _InitalVoltage;
		private RotaryValveTypes _RotaryValveType;
		private TPosition _TPosition;
		public RotaryValveTest(CoreBase core, ProcessParameters parameters, RotaryValveTypes rotaryValveType, TPosition position)
			: base(core, parameters, "")
		{
			_RotaryValveType = rotaryValveType;
			_TPosition = position;
			Description = _TPosition.ToString();
		}
		protected override void GenerateResults()
		{
			StatusTypes statusType = StatusTypes.Failed;

			_FinalVoltage = VoltageSensors.GetPositionVoltage(_RotaryValveType);

			if (_RotaryValveType == RotaryValveTypes.Trap)
			{
				// Compared by ToString, so the controller's enum name must match the name of
				// _TPosition exactly. A valve type other than trap or loop stays Failed.
				if (Instrument.Instrument7200.RotaryValveController.TrapValvePosition.ToString() == _TPosition.ToString())
					statusType = StatusTypes.Passed;
			}
			else if (_RotaryValveType == RotaryValveTypes.Loop)
			{
				if (Instrument.Instrument7200.RotaryValveController.LoopValvePosition.ToString() == _TPosition.ToString())
					statusType = StatusTypes.Passed;
			}

			string message = string.Format("Valve Movement I: {1}v, F: {2}v. Status: {0}", statusType.ToString(), _InitalVoltage.ToString("N2"), _FinalVoltage.ToString("N2"));

			RotaryValvePositionResultEventArgs<TPosition> result = new RotaryValvePositionResultEventArgs<TPosition>(statusType, _RotaryValveType, _TPosition, message);

			// Published on the position-specific event, then appended to Results.
			EventAggregator.GetEvent<RotaryValvePositionResultEvent<TPosition>>().Publish(result);

			this.Parameters.Results.Add(result);
		}
		protected override void Tick()
		{
			if (_RotaryValveType == RotaryValveTypes.Trap)
			{
				// Convert.ToInt32 needs TPosition to convert to an integer, as an enum does. This
				// Tick has no try/catch, so a failed conversion or valve call propagates out.
				if (!SetValvesAndGetSuccess(Belrador.IMS.Enums.EightPortValvePositions.Position2, (TrapValvePositions)Convert.ToInt32(_TPosition), LoopValvePositions.Inline))
					return;
			}
			else if (_RotaryValveType == RotaryValveTypes.Loop)
			{
				if (!SetValvesAndGetSuccess(Belrador.IMS.Enums.EightPortValvePositions.Position2, TrapValvePositions.M1M2, (LoopValvePositions)Convert.ToInt32(_TPosition)))
					return;
			}
			else
			{
				if (!SetValvesAndGetSuccess(Belrador.IMS.Enums.EightPortValvePositions.Position2, TrapValvePositions.M1M2, LoopValvePositions.Inline))
					return;
			}
			// Reached only after SetValvesAndGetSuccess reports success for the chosen branch.
			StopTimer();
		}

		protected override bool Start()
		{
			_InitalVoltage = VoltageSensors.Trap.Value;

			return true;
		}
	}
}
