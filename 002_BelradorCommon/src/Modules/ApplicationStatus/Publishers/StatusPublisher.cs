using System;
using Belrador.Common.Modules.ApplicationStatus.Events;
using Prism.Events;

namespace Belrador.Common.Modules.ApplicationStatus.Publishers
{
    /// <summary>
    /// Publishes status text for the status line, in the "Default" group. Nothing is published
    /// after disposal.
    /// </summary>
    public class StatusPublisher : IDisposable
    {
        private IEventAggregator _EventAggregator;

        public StatusPublisher(IEventAggregator eventAggregator)
        {
            _EventAggregator = eventAggregator;
        }

        public void SetValue(string value)
        {
            _EventAggregator?.GetEvent<StatusChangedEvent>().Publish(new StatusChangedEventArgs(value, nameof(StatusPublisher), "Default"));
        }

        public void Dispose()
        {
            _EventAggregator = null;
        }
    }
}
