namespace BelraRa.Generic.Const
{
    /// <summary>
    /// Constants the step lists are built with.
    /// </summary>
    internal static class Constants
    {
        /// <summary>
        /// Status channels a step item is shown on; the process steps all show on the first.
        /// </summary>
        internal static class Channels
        {
            internal const int CHANNEL0 = 0;
        }
    }
}
