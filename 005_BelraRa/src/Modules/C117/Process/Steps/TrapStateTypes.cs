namespace BelraRa.Modules.C117.Process.Steps
{
    /// <summary>
    /// What a trap is doing during a step, as written into the CSV step values.
    /// </summary>
    internal enum TrapStateTypes
    {
        Trapping,
        Cooling
    }
}
