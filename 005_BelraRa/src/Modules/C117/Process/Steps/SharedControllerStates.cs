namespace BelraRa.Modules.C117.Process.Steps
{
    /// <summary>
    /// What Trap 2 or C2F is doing while the sample moves on to the GC, as written into the CSV
    /// step values.
    /// </summary>
    internal enum SharedControllerStates
    {
        Transfer,
        Preheat,
        Inject,
        Desorb
    }
}
