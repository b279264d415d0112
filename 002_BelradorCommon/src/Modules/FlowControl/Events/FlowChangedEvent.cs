using Prism.Events;

namespace Belrador.Common.Modules.FlowControl.Events
{
    /// <summary>
    /// The flow controller took a new reading or changed its state.
    /// </summary>
    public class FlowChangedEvent : PubSubEvent<FlowChangedEventArgs>
    {
    }
}
