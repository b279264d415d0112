using Belrador.MVVM.Events;

namespace Belrador.Instruments.AutoSamplers.Rotary.Events
{
    /// <summary>
    /// The temperature of a zone of a rotary autosampler, for the subscribers of its board number;
    /// PropertyName is the zone's name.
    /// </summary>
    public class RotaryTemperatureZoneChangedEventArgs : GenericChangedEventArgs<double, byte>
    {
        public RotaryTemperatureZoneChangedEventArgs() { }

        public RotaryTemperatureZoneChangedEventArgs(double temperature, byte boardNumber, string zoneName, object sender)
            : base(temperature, boardNumber, zoneName, sender) { }
    }
}
