using Belrador.Instruments.AutoSamplers.Rotary.Enums;

namespace Belrador.Instruments.AutoSamplers.Rotary.Configuration
{
    /// <summary>
    /// How one inlet's rotary autosampler is reached: its type, whether the override ports are
    /// used, the port of its board (FTDI channel A), the port of its IMS drive (FTDI channel D),
    /// and its board address (0 takes the address of the inlet's location).
    /// </summary>
    public sealed class ConfigurationItem
    {
        public ConfigurationItem(RotaryInletTypes inletType, bool isOverrideEnabled, byte comport, byte imsComport, byte address)
        {
            InletType = inletType;
            IsOverrideEnabled = isOverrideEnabled;
            Comport = comport;
            IMSComport = imsComport;
            Address = address;
        }

        public RotaryInletTypes InletType { get; }
        public bool IsOverrideEnabled { get; }
        public byte Comport { get; }
        public byte IMSComport { get; }
        public byte Address { get; }

        public override string ToString()
        {
            return $"{InletType} Override: {IsOverrideEnabled} Comport: {Comport} IMS: {IMSComport} Address: {Address}";
        }
    }
}
