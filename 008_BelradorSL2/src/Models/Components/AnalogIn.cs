using System;
using Belrador.SLX.Events;

namespace Belrador.SL2.Models.Components
{
	/// <summary>
	/// An analog input of a board. Flagged as a pressure sensor, its reading is scaled by its
	/// sensor range as a pressure sensor's is; flagged as a voltage sensor, it reads volts.
	/// </summary>
	public sealed class AnalogIn : CalibratedComponent
	{
		public AnalogIn(String physicalName, String logicalName, ComponentPublisher publisher)
			: base(physicalName, logicalName, publisher)
		{
		}

		public Boolean IsVoltageSensor { get; private set; }

		public Boolean IsPressureSensor { get; private set; }

		/// <summary>The pressure at full scale, for an input flagged as a pressure sensor.</summary>
		public Double SensorRange { get; private set; }

		public AnalogIn SetIsVoltageSensor(Boolean value)
		{
			IsVoltageSensor = value;
			return this;
		}

		public AnalogIn SetIsPressureSensor(Boolean value)
		{
			IsPressureSensor = value;
			return this;
		}

		public AnalogIn SetSensorRange(Double range)
		{
			SensorRange = range;
			return this;
		}

		protected override Double Scale(Double boardValue)
		{
			return IsPressureSensor ? PressureSensor.ToPressure(boardValue, SensorRange) : boardValue;
		}

		protected override void Publish()
		{
			Publisher.EventAggregator?.GetEvent<AnalogInEvent>().Publish(new AnalogInEventArgs(Value, Name, this));
		}
	}
}
