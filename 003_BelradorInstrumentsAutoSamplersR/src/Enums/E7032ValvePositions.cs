namespace Belrador.Instruments.AutoSamplers.Rotary.Enums
{
    /// <summary>
    /// The two positions of the 7032 two-position (load/inject) valve.
    /// </summary>
    public enum E7032ValvePositions
    {
        Undefined = 0,
        Load,
        Inject
    }
}
