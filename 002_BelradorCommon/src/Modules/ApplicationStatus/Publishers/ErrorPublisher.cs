/*
 * Wraps an event aggregator so a caller can publish error text as ErrorChangedEvent with a fixed
 * filter and group.
 */
using System;
using Belrador.Common.Modules.ApplicationStatus.Events;
using Prism.Events;

namespace Belrador.Common.Modules.ApplicationStatus.Publishers
{
    /// <summary>
    /// Publishes error text under the given name (filter) and group. Nothing is published after
    /// disposal.
    /// </summary>
    public class ErrorPublisher : IDisposable
    {
        private IEventAggregator _EventAggregator;
        private readonly string _Filter;
        private readonly string _Group;

        public ErrorPublisher(IEventAggregator eventAggregator, string filter, string group)
        {
            _EventAggregator = eventAggregator;
            _Filter = filter;
            _Group = group;
        }

        public void SetValue(string value)
        {
            // Each call publishes a new args object, even for repeated text. The null-conditional
            // turns calls made after Dispose, or with no aggregator, into no-ops.
            _EventAggregator?.GetEvent<ErrorChangedEvent>().Publish(new ErrorChangedEventArgs(value, _Filter, _Group));
        }

        public void Dispose()
        {
            _EventAggregator = null;
        }
    }
}
