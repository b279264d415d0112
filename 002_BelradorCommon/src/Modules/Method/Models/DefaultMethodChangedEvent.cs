using Prism.Events;

namespace Belrador.Common.Modules.Method.Models
{
    /// <summary>
    /// The default method type of a program changed.
    /// </summary>
    public class DefaultMethodChangedEvent : PubSubEvent<DefaultMethodChangedEventArgs>
    {
    }
}
