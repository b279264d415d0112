namespace BelraRa.Modules.C117.Process.Steps
{
    /// <summary>
    /// What a bulkhead zone is held at, as written into the CSV step values.
    /// </summary>
    internal enum BulkHeadStates
    {
        Preheat
    }
}
