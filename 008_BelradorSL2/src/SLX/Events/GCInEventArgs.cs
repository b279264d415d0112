using Belrador.MVVM.Events;

namespace Belrador.SLX.Events
{
	/// <summary>
	/// The value of GCInEvent; PropertyName is the component's logical name and Sender the
	/// component itself.
	/// </summary>
	public class GCInEventArgs : GenericChangedEventArgs<bool>
	{
		public GCInEventArgs() { }

		public GCInEventArgs(bool value, string propertyName, object sender) : base(value, propertyName, sender) { }
	}
}
