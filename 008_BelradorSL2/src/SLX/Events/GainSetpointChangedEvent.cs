using Prism.Events;

namespace Belrador.SLX.Events
{
	/// <summary>
	/// Published when the gain setpoint of a calibration item is edited.
	/// </summary>
	public class GainSetpointChangedEvent : PubSubEvent<GainSetpointChangedEventArgs> { }
}
