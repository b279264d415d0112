using System;
using System.Collections.Generic;
using Belrador.SL2.Models.Base;

namespace Belrador.SL2.Interfaces
{
	/// <summary>
	/// The components of one or more Unicard boards, found by their logical names.
	/// </summary>
	public interface IUnicardComponents
	{
		IComponentSetValue<Boolean> GetSolenoid(String name);

		IEnumerable<IComponentSetValue<Boolean>> GetSolenoids();

		/// <summary>The analog output as a level from 0 to 255.</summary>
		IComponentSetValue<Byte> GetAnalogOut(String name);

		/// <summary>The analog output driven as an on/off output (on is full scale).</summary>
		IComponentSetValue<Boolean> GetAnalogOut(Boolean isDigital, String name);

		ICalibration<Double> GetAnalogIn(String name);

		ICalibration<Double> GetPressureSensor(String name);

		ITemperatureZone<Double> GetTemperatureZone(String name);

		/// <summary>The zone used as an on/off output.</summary>
		ITemperatureZone<Boolean> GetTemperatureZone(Boolean isDigital, String name);

		IEnumerable<ITemperatureZone<Double>> GetTemperatureZones();

		IComponentValue<Boolean> GetGCIn(String name);

		IComponentSetValue<Boolean> GetGCOut(String name);

		IComponentSetValue<Boolean> GetLED(String name);

		/// <summary>Publishes the component's current value again.</summary>
		void RefreshComponent(String name);
	}
}
