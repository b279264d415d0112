namespace Belrador.Instruments.AutoSamplers.Rotary.Enums
{
    /// <summary>
    /// The rotary autosampler that stands on an inlet. UniCard is a bare tower board with no
    /// autosampler model, used when the boards are only calibrated.
    /// </summary>
    public enum RotaryInletTypes
    {
        NotAssigned = 0,
        E7016CA2,
        E7016D,
        E7032,
        E7032D,
        UniCard
    }
}
