using Prism.Events;

namespace Belrador.Common.Modules.ApplicationStatus.Events
{
    /// <summary>
    /// Prism event reporting a process's busy state under its filter.
    /// </summary>
    public class IsBusyChangedEvent : PubSubEvent<IsBusyChangedEventArgs>
    {
    }
}
