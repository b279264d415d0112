using Prism.Events;

namespace Belrador.SLX.Events
{
	/// <summary>
	/// Published when the boards of a multi-board device start or stop communicating.
	/// </summary>
	public class MultiUnicardCommunicationEvent : PubSubEvent<MultiUnicardCommunicationEventArgs> { }
}
