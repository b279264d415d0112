using System;
using Belrador.SL2.Models.Base;
using Belrador.SLX.Events;

namespace Belrador.SL2.Models.Components
{
	/// <summary>
	/// A component whose value is its board reading, scaled by the component, less the zero and
	/// times the gain, where a gain of 1000 is unity: value = (scaled - zero) * gain / 1000.
	/// </summary>
	public abstract class CalibratedComponent : UnicardComponent<Double>, ICalibration<Double>
	{
		/// <summary>The gain that leaves the scaled reading unchanged.</summary>
		public const Double UnityGain = 1000;

		protected CalibratedComponent(String physicalName, String logicalName, ComponentPublisher publisher)
			: base(physicalName, logicalName, publisher)
		{
			Gain = new CalibrationValue(UnityGain, v => Publisher.EventAggregator?.GetEvent<GainEvent>().Publish(new GainEventArgs(v, Name, this)));
			Zero = new CalibrationValue(0, v => Publisher.EventAggregator?.GetEvent<ZeroEvent>().Publish(new ZeroEventArgs(v, Name, this)));
			DisplayName = new DisplayName(Name);
		}

		public DisplayName DisplayName { get; }

		public ICalibrationValue Gain { get; }

		public ICalibrationValue Zero { get; }

		/// <summary>The last reading taken from the board, before scaling and calibration.</summary>
		public Double RawValue { get; private set; }

		/// <summary>Turns the board reading into the component's units (volts, psi, degrees).</summary>
		protected virtual Double Scale(Double boardValue)
		{
			return boardValue;
		}

		/// <summary>Takes a reading from the board and updates the calibrated value.</summary>
		internal void Update(Double boardValue)
		{
			RawValue = boardValue;
			SetCurrentValue((Scale(boardValue) - Zero.Value) * Gain.Value / UnityGain);
		}
	}
}
