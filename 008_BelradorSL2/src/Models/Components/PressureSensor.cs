using System;
using Belrador.SLX.Events;

namespace Belrador.SL2.Models.Components
{
	/// <summary>
	/// A pressure sensor input. The board reads the sensor's output in volts; full scale
	/// (FullScaleVolts) is the sensor's range.
	/// </summary>
	public sealed class PressureSensor : CalibratedComponent
	{
		/// <summary>The sensor output at the top of its range.</summary>
		public const Double FullScaleVolts = 10;

		public PressureSensor(String physicalName, String logicalName, ComponentPublisher publisher)
			: base(physicalName, logicalName, publisher)
		{
		}

		/// <summary>The pressure at full scale.</summary>
		public Double SensorRange { get; private set; }

		public PressureSensor SetSensorRange(Double range)
		{
			SensorRange = range;
			return this;
		}

		internal static Double ToPressure(Double volts, Double sensorRange)
		{
			return volts / FullScaleVolts * sensorRange;
		}

		protected override Double Scale(Double boardValue)
		{
			return ToPressure(boardValue, SensorRange);
		}

		protected override void Publish()
		{
			Publisher.EventAggregator?.GetEvent<PressureSensorEvent>().Publish(new PressureSensorEventArgs(Value, Name, this));
		}
	}
}
