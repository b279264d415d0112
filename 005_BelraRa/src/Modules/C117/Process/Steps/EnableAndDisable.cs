namespace BelraRa.Modules.C117.Process.Steps
{
    /// <summary>
    /// Lower offset of a trap's temperature band (setpoint - offset), passed as min_offset. On
    /// lets the trap sit up to 3 below the setpoint before the heater is raised; Off starts the
    /// band 3 above the setpoint.
    /// </summary>
    internal enum EnableAndDisable
    {
        Off = -3,
        On = 3
    }
}
