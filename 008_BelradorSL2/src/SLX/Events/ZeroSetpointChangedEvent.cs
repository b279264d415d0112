using Prism.Events;

namespace Belrador.SLX.Events
{
	/// <summary>
	/// Published when the zero setpoint of a calibration item is edited.
	/// </summary>
	public class ZeroSetpointChangedEvent : PubSubEvent<ZeroSetpointChangedEventArgs> { }
}
