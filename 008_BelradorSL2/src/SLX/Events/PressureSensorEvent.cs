using Prism.Events;

namespace Belrador.SLX.Events
{
	/// <summary>
	/// Published when the calibrated value of a pressure sensor changes.
	/// </summary>
	public class PressureSensorEvent : PubSubEvent<PressureSensorEventArgs> { }
}
