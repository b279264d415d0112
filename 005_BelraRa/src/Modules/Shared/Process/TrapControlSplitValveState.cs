namespace BelraRa.Modules.Shared.Process
{
    /// <summary>
    /// Upper offset of a trap's temperature band (setpoint + offset), passed as max_offset. On
    /// lets the trap run 1 above the setpoint before the heater is capped; Off caps it from 1
    /// below.
    /// </summary>
    internal static class TrapControlSplitValveState
    {
        internal const int On = 1;
        internal const int Off = -1;
    }
}
