using Prism.Events;

namespace Belrador.Instruments.AutoSamplers.Rotary.Events
{
    /// <summary>
    /// Prism event raised when the temperature of a rotary autosampler's zone changes. The three
    /// towers name their zones alike, so their temperatures are told apart by board number.
    /// </summary>
    public class RotaryTemperatureZoneChangedEvent : PubSubEvent<RotaryTemperatureZoneChangedEventArgs> { }
}
