namespace BelraRa.Modules.C117.Process.Steps
{
    /// <summary>
    /// Where a heated zone takes its setpoint from, as written into the CSV step values.
    /// </summary>
    internal enum HeaterControlTypes
    {
        Method
    }
}
