namespace BelraRa.Infrastructure.Enums
{
    /// <summary>
    /// The state of a heated zone, as written to the run's CSV record.
    /// </summary>
    public enum TemperatureZoneAliases
    {
        Off,
        Preheat,
        Desorb
    }
}
