using Prism.Events;

namespace Belrador.SLX.Events
{
	/// <summary>
	/// Published when the gain in use by a calibrated component changes.
	/// </summary>
	public class GainEvent : PubSubEvent<GainEventArgs> { }
}
