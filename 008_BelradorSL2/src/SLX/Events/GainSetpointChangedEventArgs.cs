using Belrador.MVVM.Events;

namespace Belrador.SLX.Events
{
	/// <summary>
	/// The value of GainSetpointChangedEvent; PropertyName is the component's logical name and Sender the
	/// component itself.
	/// </summary>
	public class GainSetpointChangedEventArgs : GenericChangedEventArgs<double>
	{
		public GainSetpointChangedEventArgs() { }

		public GainSetpointChangedEventArgs(double value, string propertyName, object sender) : base(value, propertyName, sender) { }
	}
}
