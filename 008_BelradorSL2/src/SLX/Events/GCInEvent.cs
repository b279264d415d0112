using Prism.Events;

namespace Belrador.SLX.Events
{
	/// <summary>
	/// Published when a GC ready input changes.
	/// </summary>
	public class GCInEvent : PubSubEvent<GCInEventArgs> { }
}
