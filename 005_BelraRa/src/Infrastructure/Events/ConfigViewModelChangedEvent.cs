/*
 * A Prism pub-sub event that carries a ConfigViewModelChangedEventArgs payload through the event
 * aggregator.
 */
using Prism.Events;

namespace BelraRa.Infrastructure.Events
{
    public class ConfigViewModelChangedEvent : PubSubEvent<ConfigViewModelChangedEventArgs> { }
}
