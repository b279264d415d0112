/*
 * Publishes DefaultMethodChangedEvent tagged with the model fixed at construction, so listeners
 * can ignore changes for other models.
 */
using Prism.Events;

namespace Belrador.Common.Modules.Method.Models
{
    /// <summary>
    /// Publishes the default method type of the program (model) given.
    /// </summary>
    public class DefaultMethodChangedPublisher
    {
        private readonly IEventAggregator _EventAggregator;
        private readonly string _Model;

        public DefaultMethodChangedPublisher(IEventAggregator eventAggregator, string model)
        {
            _EventAggregator = eventAggregator;
            _Model = model;
        }

        public void RaiseDefaultMethodChanged(string extension)
        {
            // Each call takes only the extension; with no aggregator, nothing is published.
            _EventAggregator?.GetEvent<DefaultMethodChangedEvent>().Publish(new DefaultMethodChangedEventArgs(_Model, extension));
        }
    }
}
