using Prism.Events;

namespace Belrador.SLX.Events
{
	/// <summary>
	/// Published when one board starts or stops communicating.
	/// </summary>
	public class UnicardCommunicationEvent : PubSubEvent<UnicardCommunicationEventArgs> { }
}
