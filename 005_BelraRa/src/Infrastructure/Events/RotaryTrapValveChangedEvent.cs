/*
 * A Prism pub-sub event that carries a RotaryTrapValveChangedEventArgs payload through the event
 * aggregator.
 */
using Prism.Events;

namespace BelraRa.Infrastructure.Events
{
    public class RotaryTrapValveChangedEvent : PubSubEvent<RotaryTrapValveChangedEventArgs> { }
}
