using Belrador.MVVM.Events;

namespace Belrador.SLX.Events
{
	/// <summary>
	/// The value of GainEvent; PropertyName is the component's logical name and Sender the
	/// component itself.
	/// </summary>
	public class GainEventArgs : GenericChangedEventArgs<double>
	{
		public GainEventArgs() { }

		public GainEventArgs(double value, string propertyName, object sender) : base(value, propertyName, sender) { }
	}
}
