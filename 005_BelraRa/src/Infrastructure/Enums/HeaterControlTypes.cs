namespace BelraRa.Infrastructure.Enums
{
    /// <summary>
    /// Where a heated zone takes its setpoint from, as written to the run's CSV record.
    /// </summary>
    public enum HeaterControlTypes
    {
        Method
    }
}
