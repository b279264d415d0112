using BelraRa.Infrastructure.Enums;

namespace BelraRa.Infrastructure.Extensions
{
    /// <summary>
    /// Provides helper methods on <see cref="GCReadyWaitOption"/>
    /// </summary>
    public static class GCReadyWaitOptionExtensions
    {
        /// <summary>
        /// Returns a readable string from the <see cref="GCReadyWaitOption"/> value.
        /// </summary>
        /// <param name="gcReadyWaitOption">The <see cref="GCReadyWaitOption"/> to return the value for.</param>
        public static string GetDisplayName(this GCReadyWaitOption gcReadyWaitOption)
        {
            // Gives the display text for each wait option.
            switch (gcReadyWaitOption)
            {
                case GCReadyWaitOption.NoWait:
                    return "No Wait";
                case GCReadyWaitOption.Step2:
                    return "Step 2";
                case GCReadyWaitOption.Step14:
                    return "Step 14";
                // Any unlisted value is shown as No Wait, the same text as the explicit no-wait
                // option.
                default:
                    return "No Wait";
            }
        }
    }
}
