/*
 * An internal Prism pub-sub event that carries a ReservoirFlowRateChangedEventArgs payload.
 */
using Prism.Events;

namespace BelraRa.Infrastructure.Events
{
    internal class ReservoirFlowRateChangedEvent : PubSubEvent<ReservoirFlowRateChangedEventArgs> { }
}
