using System;
using Belrador.SL2.Models.Base;

namespace Belrador.SL2.Models.Components
{
	/// <summary>
	/// The gain or the zero of a calibrated component. Changes to the value in use are published
	/// (as a GainEvent or ZeroEvent) by the action the component gives.
	/// </summary>
	public sealed class CalibrationValue : ICalibrationValue
	{
		private readonly Action<Double> _Publish;

		internal CalibrationValue(Double value, Action<Double> publish)
		{
			Value = value;
			Setpoint = value;
			_Publish = publish;
		}

		public Double Value { get; private set; }

		public Double Setpoint { get; set; }

		public void SetValue(Double value)
		{
			if (Value == value)
				return;
			Value = value;
			_Publish(value);
		}

		public void LoadSetpoint()
		{
			Setpoint = Value;
		}

		public void ApplySetpoint()
		{
			SetValue(Setpoint);
		}
	}
}
