namespace BelraRa.Infrastructure.Enums
{
    /// <summary>
    /// The state of a trap written to the run's CSV record.
    /// </summary>
    public enum TrapStateTypes
    {
        Trapping,
        Cooling
    }
}
