using Belrador.MVVM.Events;

namespace Belrador.SLX.Events
{
	/// <summary>
	/// The value of AnalogInEvent; PropertyName is the component's logical name and Sender the
	/// component itself.
	/// </summary>
	public class AnalogInEventArgs : GenericChangedEventArgs<double>
	{
		public AnalogInEventArgs() { }

		public AnalogInEventArgs(double value, string propertyName, object sender) : base(value, propertyName, sender) { }
	}
}
