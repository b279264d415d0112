using Prism.Events;

namespace Belrador.SLX.Events
{
	/// <summary>
	/// Published when the zero in use by a calibrated component changes.
	/// </summary>
	public class ZeroEvent : PubSubEvent<ZeroEventArgs> { }
}
