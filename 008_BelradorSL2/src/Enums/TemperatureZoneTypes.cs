namespace Belrador.SL2.Enums
{
	/// <summary>
	/// How a temperature zone is used.
	/// </summary>
	public enum TemperatureZoneTypes
	{
		/// <summary>The zone's heater is driven toward its setpoint.</summary>
		Heater,

		/// <summary>The zone only reads its temperature; its output is switched on or off as a plain output.</summary>
		TempZoneOnly
	}
}
