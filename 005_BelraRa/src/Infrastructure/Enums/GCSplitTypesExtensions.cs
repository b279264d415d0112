/*
 * Maps each GC split option to the text shown for it; both named values return their own name.
 */
using System;

namespace BelraRa.Infrastructure.Enums
{
    internal static class GCSplitTypesExtensions
    {
        internal static String GetDisplayName(this GCSplitOption splitType)
        {
            switch (splitType)
            {
                case GCSplitOption.Split:
                    return "Split";

                case GCSplitOption.Splitless:
                    return "Splitless";

                // Any other value cast to the enum gives "Error".
                default:
                    return "Error";
            }
        }
    }
}
