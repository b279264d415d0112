using Belrador.MVVM.Events;

namespace Belrador.SLX.Events
{
	/// <summary>
	/// The value of ZeroSetpointChangedEvent; PropertyName is the component's logical name and Sender the
	/// component itself.
	/// </summary>
	public class ZeroSetpointChangedEventArgs : GenericChangedEventArgs<double>
	{
		public ZeroSetpointChangedEventArgs() { }

		public ZeroSetpointChangedEventArgs(double value, string propertyName, object sender) : base(value, propertyName, sender) { }
	}
}
