using System;
using Belrador.MVVM.Models;

namespace Belrador.SL2.Interfaces
{
	/// <summary>
	/// Drives the heater of one temperature zone.
	/// </summary>
	public interface ITemperatureZoneController : IRefreshable
	{
		void SetSetpoint(Double setpoint);

		/// <summary>Sets the setpoint and the heater max together.</summary>
		void SetSetpoint(Double setpoint, Byte heaterMax);

		/// <summary>Caps the heater output (0 keeps the heater off, 255 allows full power).</summary>
		void SetHeaterMax(Byte heaterMax);

		/// <summary>True while the temperature is outside the zone's dead band around its setpoint.</summary>
		Boolean IsHeating();

		/// <summary>True while the temperature is below the setpoint plus the offset (a negative offset lets a zone pass short of its setpoint).</summary>
		Boolean IsHeating(Double offset);

		/// <summary>A status line for the zone, headed by the given display name.</summary>
		String GetStatus(String name);

		/// <summary>Sets the setpoint (0 unless given) and turns the heater off.</summary>
		void TurnOffHeater(Double setpoint = 0);

		/// <summary>Turns the heater off because the zone's safety has tripped.</summary>
		void ShutDownHeater();

		/// <summary>Clears a tripped safety, when the zone's temperature allows it.</summary>
		void ResetSafety();

		/// <summary>Makes the alias, instead of the setpoint, the value the zone is driven to.</summary>
		void EnableSetpointAlias();

		void DisableSetpointAlias();

		void SetSetpointAlias(Double setpoint);

		/// <summary>Switches the zone's output fully on or off, for a zone used as an on/off output.</summary>
		void SetValue(Boolean value);
	}
}
