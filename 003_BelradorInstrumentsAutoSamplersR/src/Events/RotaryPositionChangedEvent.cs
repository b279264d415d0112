using Prism.Events;

namespace Belrador.Instruments.AutoSamplers.Rotary.Events
{
    /// <summary>
    /// Prism event raised when a rotary autosampler has moved, and on a refresh.
    /// </summary>
    public class RotaryPositionChangedEvent : PubSubEvent<RotaryPositionChangedEventArgs> { }
}
