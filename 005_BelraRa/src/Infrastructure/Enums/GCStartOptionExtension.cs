/*
 * Builds the UI label for a GCStartOption by putting a space after "Step", and any value other
 * than Step13E1 or Step17 yields an empty string.
 */
using System;

namespace BelraRa.Infrastructure.Enums
{
    internal static class GCStartOptionExtension
    {
        internal static string GetDisplayName(this GCStartOption gcStartOption)
        {
            switch (gcStartOption)
            {
                case GCStartOption.Step13E1:
                    return "Step 13E1";
                case GCStartOption.Step17:
                    return "Step 17";
                default:
                    return String.Empty;
            }
        }
    }
}
