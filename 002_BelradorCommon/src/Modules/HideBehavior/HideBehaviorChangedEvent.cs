using Prism.Events;

namespace Belrador.Common.Modules.HideBehavior
{
    /// <summary>
    /// A value that hide behavior monitors watch was published.
    /// </summary>
    public class HideBehaviorChangedEvent : PubSubEvent<HideBehaviorChangedEventArgs>
    {
    }
}
