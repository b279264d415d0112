using Prism.Events;

namespace Belrador.Common.Modules.ApplicationStatus.Events
{
    /// <summary>
    /// Prism event carrying status text with its filter and group.
    /// </summary>
    public class StatusChangedEvent : PubSubEvent<StatusChangedEventArgs>
    {
    }
}
