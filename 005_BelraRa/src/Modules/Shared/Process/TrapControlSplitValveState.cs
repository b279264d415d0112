namespace BelraRa.Modules.Shared.Process
{
    /// <summary>
    /// Split valve state the trap control methods take as their upper band offset.
    /// </summary>
    public static class TrapControlSplitValveState
    {
        public const int Off = 0;
        public const int On = 1;
    }
}
