using System;

namespace Belrador.SL2.Models.Base
{
	/// <summary>
	/// The gain or the zero of a calibrated component. Value is the one in use; Setpoint is the one
	/// being edited, which LoadSetpoint fills from Value and ApplySetpoint puts in use.
	/// </summary>
	public interface ICalibrationValue
	{
		Double Value { get; }

		Double Setpoint { get; set; }

		void SetValue(Double value);

		void LoadSetpoint();

		void ApplySetpoint();
	}
}
