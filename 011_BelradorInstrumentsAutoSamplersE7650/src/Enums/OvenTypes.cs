namespace Belrador.Instruments.AutoSamplers.E7650.Enums
{
    /// <summary>
    /// The sample oven fitted to the 7650.
    /// </summary>
    public enum OvenTypes
    {
        None = 0,
        Water,
        Oil,
        Mixer,
        GasChromOven,
        Mixing485C,
        Compact,
        CIA,
        CIB,
        OvenType1,
        OvenType2,

        /// <summary>The name the C117 process gives to no oven: the sample is not heated.</summary>
        Cold = None
    }
}
