using Prism.Events;

namespace Belrador.SLX.Events
{
	/// <summary>
	/// Published when the level of an analog output changes.
	/// </summary>
	public class AnalogOutEvent : PubSubEvent<AnalogOutEventArgs> { }
}
