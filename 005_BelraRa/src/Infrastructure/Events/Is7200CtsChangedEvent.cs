/*
 * A Prism pub-sub event that carries an Is7200CtsChangedEventArgs payload through the event
 * aggregator.
 */
using Prism.Events;

namespace BelraRa.Infrastructure.Events
{
    public class Is7200CtsChangedEvent : PubSubEvent<Is7200CtsChangedEventArgs> { }
}
