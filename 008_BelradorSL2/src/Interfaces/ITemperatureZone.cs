using System;
using Belrador.SL2.Models.Base;

namespace Belrador.SL2.Interfaces
{
	/// <summary>
	/// A heated zone of a Unicard board: its calibrated temperature, its setpoint, the controller
	/// that drives its heater, and the state of its safety.
	/// Its PropertyChanged also tells when its heater power changes.
	/// </summary>
	/// <typeparam name="T">The type of the zone's value: the temperature, or whether its output is on.</typeparam>
	public interface ITemperatureZone<T> : ICalibration<T>
	{
		ITemperatureZoneController Controller { get; }

		/// <summary>The setpoint in use (the alias while one is enabled).</summary>
		Double Setpoint { get; }

		/// <summary>The cap on the heater output (0 to 255).</summary>
		Byte HeaterMax { get; }

		/// <summary>The heater output last worked out, from 0 to the heater max.</summary>
		Double HeaterPower { get; }

		/// <summary>True once the zone has stayed outside its safety band for longer than allowed.</summary>
		Boolean IsSafetyTripped { get; }

		/// <summary>The zone's temperature and setpoint as text.</summary>
		String Status { get; }
	}
}
