namespace Belrador.Common.Modules.Override
{
    /// <summary>
    /// Where the override screen shows an item: with the instruments, or with the towers.
    /// </summary>
    public enum LayoutLocation
    {
        Instrument,
        Tower
    }
}
