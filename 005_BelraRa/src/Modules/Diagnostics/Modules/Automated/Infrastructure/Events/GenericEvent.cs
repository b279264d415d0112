/*
 * Defines a Prism pub/sub event whose payload pairs a string topic with a typed value; both are
 * set once in the constructor and are read-only afterwards.
 */
using Prism.Events;

namespace BelraRa.Modules.Diagnostics.Modules.Automated.Infrastructure.Events
{
    public class GenericEvent<TValue> : PubSubEvent<EventParameters<TValue>>
    {
    }

    public class EventParameters<TValue>
    {
        public string Topic { get; private set; }
        public TValue Value { get; private set; }

        public EventParameters(string topic, TValue value)
        {
            Topic = topic;
            Value = value;
        }
    }
}
