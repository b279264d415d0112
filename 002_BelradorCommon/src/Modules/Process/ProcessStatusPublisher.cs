/*
 * Wraps each value with the process name and group in the matching event arguments and publishes
 * it on the aggregator's event of that kind. Name and group are fixed at construction, so every
 * message from one publisher carries the same pair.
 */
using System;
using Belrador.Common.Modules.ApplicationStatus.Events;
using Prism.Events;

namespace Belrador.Common.Modules.Process
{
    /// <summary>
    /// Sends a process's status, error, busy state and elapsed step time through the event
    /// aggregator. With no aggregator nothing is sent.
    /// </summary>
    public class ProcessStatusPublisher : IProcessStatusPublisher
    {
        #region Fields
        private IEventAggregator _EventAggregator;
        #endregion

        #region Constructors
        public ProcessStatusPublisher(IEventAggregator eventAggregator, string processName, string processGroup)
        {
            _EventAggregator = eventAggregator;
            ProcessName = processName;
            ProcessGroup = processGroup;
        }
        #endregion

        #region Properties
        public string ProcessName { get; }

        public string ProcessGroup { get; }
        #endregion

        #region Methods
        public void SetStatus(string value)
        {
            _EventAggregator?.GetEvent<StatusChangedEvent>().Publish(new StatusChangedEventArgs(value, ProcessName, ProcessGroup));
        }

        public void SetError(string value)
        {
            _EventAggregator?.GetEvent<ErrorChangedEvent>().Publish(new ErrorChangedEventArgs(value, ProcessName, ProcessGroup));
        }

        public void SetIsBusy(bool value)
        {
            // Unlike the other messages, busy messages also carry this publisher instance.
            _EventAggregator?.GetEvent<IsBusyChangedEvent>().Publish(new IsBusyChangedEventArgs(value, ProcessName, ProcessGroup, this));
        }

        public void SetElapsed(TimeSpan value)
        {
            _EventAggregator?.GetEvent<ElapsedChangedEvent>().Publish(new ElapsedChangedEventArgs(value, ProcessName, ProcessGroup));
        }

        /// <summary>
        /// After disposing, the publisher sends nothing more.
        /// </summary>
        public void Dispose()
        {
            // Dropping the aggregator turns every later Set call into a no-op through the null
            // checks; a second Dispose is harmless.
            _EventAggregator = null;
        }
        #endregion
    }
}
