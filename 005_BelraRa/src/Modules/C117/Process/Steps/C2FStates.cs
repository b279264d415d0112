namespace BelraRa.Modules.C117.Process.Steps
{
    /// <summary>
    /// What the C2F trap is doing, as written into the CSV step values.
    /// </summary>
    internal enum C2FStates
    {
        Trapping,
        Separation
    }
}
