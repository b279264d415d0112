using Prism.Events;

namespace Belrador.Common.Modules.StepStatus.Events
{
    /// <summary>
    /// A step of a process started or finished.
    /// </summary>
    public class StepChangedEvent : PubSubEvent<StepChangedEventArgs>
    {
    }
}
