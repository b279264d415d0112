using System;
using Belrador.Common.Modules.ApplicationStatus.Events;
using Prism.Events;

namespace Belrador.Common.Modules.ApplicationStatus.Publishers
{
    /// <summary>
    /// Publishes how long the application has been running, counted from the start time given.
    /// </summary>
    public class ApplicationUpTimePublisher
    {
        private readonly IEventAggregator _EventAggregator;
        private readonly DateTime _StartTime;

        public ApplicationUpTimePublisher(IEventAggregator eventAggregator, DateTime startTime)
        {
            _EventAggregator = eventAggregator;
            _StartTime = startTime;
        }

        public void UpdateUpTime()
        {
            _EventAggregator?.GetEvent<UpTimeChangedEvent>().Publish(new UpTimeChangedEventArgs(DateTime.Now - _StartTime, "Application", "Default"));
        }
    }
}
