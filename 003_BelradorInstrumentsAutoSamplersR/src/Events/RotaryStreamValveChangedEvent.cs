using Prism.Events;

namespace Belrador.Instruments.AutoSamplers.Rotary.Events
{
    /// <summary>
    /// Prism event raised when the rotary stream select valve position changes.
    /// </summary>
    public class RotaryStreamValveChangedEvent : PubSubEvent<RotaryStreamValveChangedEventArgs> { }
}
