/*
 * A Prism pub-sub event that carries a TemperaturesViewModelChangedEventArgs payload through the
 * event aggregator.
 */
using Prism.Events;

namespace BelraRa.Infrastructure.Events
{
    public class TemperaturesViewModelChangedEvent : PubSubEvent<TemperaturesViewModelChangedEventArgs> { }
}
