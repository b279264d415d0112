namespace BelraRa.Modules.Shared.Process
{
    /// <summary>
    /// Lower offset of a trap's temperature band (setpoint - offset), passed as min_offset. On
    /// lets the trap sit up to 3 below the setpoint before the heater is raised; Off starts the
    /// band 3 above the setpoint.
    /// </summary>
    internal static class TrapControlFanState
    {
        internal const int On = 3;
        internal const int Off = -3;
    }
}
