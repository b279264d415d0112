namespace BelraRa.Modules.Shared.Process
{
    /// <summary>
    /// Fan state the trap control methods take as their lower band offset.
    /// </summary>
    public static class TrapControlFanState
    {
        public const int Off = 0;
        public const int On = 1;
    }
}
