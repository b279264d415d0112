namespace BelraRa.Generic.Const
{
    /// <summary>
    /// Constants the step lists are built with.
    /// </summary>
    internal static class Constants
    {
        /// <summary>
        /// Status channels a step item is shown on; the process steps show on the first,
        /// the items a C2 run does not use on the second.
        /// </summary>
        internal static class Channels
        {
            internal const int CHANNEL0 = 0;
            internal const int CHANNEL1 = 1;
        }
    }
}
