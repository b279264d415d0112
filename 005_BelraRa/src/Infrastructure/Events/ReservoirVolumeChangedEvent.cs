/*
 * An internal Prism pub-sub event that carries a ReservoirVolumeChangedEventArgs payload.
 */
using Prism.Events;

namespace BelraRa.Infrastructure.Events
{
    internal class ReservoirVolumeChangedEvent : PubSubEvent<ReservoirVolumeChangedEventArgs> { }
}
