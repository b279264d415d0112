using Belrador.MVVM.Events;

namespace Belrador.SLX.Events
{
	/// <summary>
	/// The value of AnalogOutEvent; PropertyName is the component's logical name and Sender the
	/// component itself.
	/// </summary>
	public class AnalogOutEventArgs : GenericChangedEventArgs<byte>
	{
		public AnalogOutEventArgs() { }

		public AnalogOutEventArgs(byte value, string propertyName, object sender) : base(value, propertyName, sender) { }
	}
}
