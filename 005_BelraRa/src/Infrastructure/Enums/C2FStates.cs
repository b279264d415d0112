namespace BelraRa.Infrastructure.Enums
{
    /// <summary>
    /// The state of the C2F trap, as written to the run's CSV record.
    /// </summary>
    public enum C2FStates
    {
        Trapping,
        Separation
    }
}
