namespace BelraRa.Modules.C117.Process.Steps
{
    /// <summary>
    /// Upper offset of a trap's temperature band, passed as max_offset: Heat lets the trap run 1
    /// above the setpoint, Cool 3 above it, Other caps the band 1 below it.
    /// </summary>
    internal enum ControlState
    {
        Other = -1,
        Heat = 1,
        Cool = 3
    }
}
