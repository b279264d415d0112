using Prism.Events;

namespace Belrador.SLX.Events
{
	/// <summary>
	/// Published when the calibrated value of an analog input changes.
	/// </summary>
	public class AnalogInEvent : PubSubEvent<AnalogInEventArgs> { }
}
