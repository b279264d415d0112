using Belrador.MVVM.Events;

namespace Belrador.SLX.Events
{
	/// <summary>
	/// The value of ZeroEvent; PropertyName is the component's logical name and Sender the
	/// component itself.
	/// </summary>
	public class ZeroEventArgs : GenericChangedEventArgs<double>
	{
		public ZeroEventArgs() { }

		public ZeroEventArgs(double value, string propertyName, object sender) : base(value, propertyName, sender) { }
	}
}
