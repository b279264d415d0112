namespace Belrador.Instruments.AutoSamplers.Rotary.Enums
{
    /// <summary>
    /// The rotary autosampler of inlets one to three; Error stands for no tower.
    /// </summary>
    public enum TowerSelect
    {
        Error = 0,
        One = 1,
        Two = 2,
        Three = 3
    }
}
