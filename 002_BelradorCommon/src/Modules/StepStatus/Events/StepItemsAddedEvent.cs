using Prism.Events;

namespace Belrador.Common.Modules.StepStatus.Events
{
    /// <summary>
    /// A process published the list of its steps for one column of the step display.
    /// </summary>
    public class StepItemsAddedEvent : PubSubEvent<StepItemsAddedEventArgs>
    {
    }
}
