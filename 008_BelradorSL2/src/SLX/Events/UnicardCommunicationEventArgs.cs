using Belrador.MVVM.Events;

namespace Belrador.SLX.Events
{
	/// <summary>
	/// The value of UnicardCommunicationEvent: whether the board communicates; the filter is the
	/// board number and the sender the board's controller.
	/// </summary>
	public class UnicardCommunicationEventArgs : GenericChangedEventArgs<bool, byte>
	{
		public UnicardCommunicationEventArgs() { }

		public UnicardCommunicationEventArgs(bool value, byte boardNumber, string propertyName, object sender) : base(value, boardNumber, propertyName, sender) { }
	}
}
