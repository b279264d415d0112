namespace BelraRa.Modules.ValveCalibration.Process.Steps
{
    /// <summary>
    /// The event names the valve calibration steps run under.
    /// </summary>
    internal static class ModuleNames
    {
        internal const string ValveCalibration = "ValveCalibration";
        internal const string MoveValve = "MoveValve";
    }
}
