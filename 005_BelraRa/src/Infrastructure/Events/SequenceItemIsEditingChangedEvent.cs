/*
 * A Prism pub-sub event that carries a SequenceItemIsEditingChangedEventArgs payload through the
 * event aggregator.
 */
using Prism.Events;

namespace BelraRa.Infrastructure.Events
{
    public class SequenceItemIsEditingChangedEvent : PubSubEvent<SequenceItemIsEditingChangedEventArgs> { }
}
