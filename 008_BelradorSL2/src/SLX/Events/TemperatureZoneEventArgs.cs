using Belrador.MVVM.Events;

namespace Belrador.SLX.Events
{
	/// <summary>
	/// The value of TemperatureZoneEvent; PropertyName is the component's logical name and Sender the
	/// component itself.
	/// </summary>
	public class TemperatureZoneEventArgs : GenericChangedEventArgs<double>
	{
		public TemperatureZoneEventArgs() { }

		public TemperatureZoneEventArgs(double value, string propertyName, object sender) : base(value, propertyName, sender) { }
	}
}
