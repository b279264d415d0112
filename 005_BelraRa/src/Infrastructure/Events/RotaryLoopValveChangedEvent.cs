/*
 * A Prism pub-sub event that carries a RotaryLoopValveChangedEventArgs payload through the event
 * aggregator.
 */
using Prism.Events;

namespace BelraRa.Infrastructure.Events
{
    public class RotaryLoopValveChangedEvent : PubSubEvent<RotaryLoopValveChangedEventArgs> { }
}
