using Prism.Events;

namespace Belrador.SLX.Events
{
	/// <summary>
	/// Published when a solenoid, or an analog output or zone used as an on/off output, changes.
	/// </summary>
	public class SolenoidEvent : PubSubEvent<SolenoidEventArgs> { }
}
