namespace BelraRa.Modules.C117.Process.Steps
{
    /// <summary>
    /// What a zone is held at, as the C117 steps write it into the CSV step values.
    /// </summary>
    internal enum TemperatureZoneAliases
    {
        Off,
        Preheat,
        Desorb
    }
}
