using Belrador.MVVM.Events;

namespace Belrador.SLX.Events
{
	/// <summary>
	/// The value of MultiUnicardCommunicationEvent; PropertyName is the component's logical name and Sender the
	/// component itself (the device controller for a communication event).
	/// </summary>
	public class MultiUnicardCommunicationEventArgs : GenericChangedEventArgs<bool>
	{
		public MultiUnicardCommunicationEventArgs() { }

		public MultiUnicardCommunicationEventArgs(bool value, string propertyName, object sender) : base(value, propertyName, sender) { }
	}
}
