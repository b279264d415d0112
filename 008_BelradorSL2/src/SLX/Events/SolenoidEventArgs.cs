using Belrador.MVVM.Events;

namespace Belrador.SLX.Events
{
	/// <summary>
	/// The value of SolenoidEvent; PropertyName is the component's logical name and Sender the
	/// component itself.
	/// </summary>
	public class SolenoidEventArgs : GenericChangedEventArgs<bool>
	{
		public SolenoidEventArgs() { }

		public SolenoidEventArgs(bool value, string propertyName, object sender) : base(value, propertyName, sender) { }
	}
}
