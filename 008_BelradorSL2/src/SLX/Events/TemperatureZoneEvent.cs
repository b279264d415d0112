using Prism.Events;

namespace Belrador.SLX.Events
{
	/// <summary>
	/// Published when the temperature of a zone changes.
	/// </summary>
	public class TemperatureZoneEvent : PubSubEvent<TemperatureZoneEventArgs> { }
}
