using Prism.Events;

namespace Belrador.Common.Modules.HideBehavior.Unfiltered
{
    /// <summary>
    /// Publishes a value under its key to every hide behavior monitor.
    /// </summary>
    public class HideBehaviorUnfilteredPublisher<T>
    {
        private readonly IEventAggregator _EventAggregator;
        private readonly string _Key;

        public HideBehaviorUnfilteredPublisher(IEventAggregator eventAggregator, string key)
        {
            _EventAggregator = eventAggregator;
            _Key = key;
        }

        public void SetValue(T value)
        {
            _EventAggregator?.GetEvent<HideBehaviorChangedEvent>().Publish(new HideBehaviorChangedEventArgs(_Key, value));
        }
    }
}
