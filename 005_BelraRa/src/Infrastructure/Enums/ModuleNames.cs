namespace BelraRa.Infrastructure.Enums
{
    /// <summary>
    /// Names the steps of the valve modules give themselves.
    /// </summary>
    public static class ModuleNames
    {
        public const string ValveCalibration = "ValveCalibration";
        public const string MoveValve = "MoveValve";
    }
}
