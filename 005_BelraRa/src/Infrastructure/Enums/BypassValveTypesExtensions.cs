/*
 * Provides display text and type tests for BypassValveTypes. The label is the member name itself,
 * and IsAC and IsDC compare by equality, so any other value answers false to both.
 */
namespace BelraRa.Infrastructure.Enums
{
    internal static class BypassValveTypesExtensions
    {
        internal static string GetDisplayName(this BypassValveTypes bypassValveType)
        {
            switch (bypassValveType)
            {
                case BypassValveTypes.AC:
                    return "AC";
                case BypassValveTypes.DC:
                    return "DC";
                // Anything other than AC or DC shows as "Error".
                default:
                    return "Error";
            }
        }

        internal static bool IsAC(this BypassValveTypes bypassValveType)
        {
            return bypassValveType == BypassValveTypes.AC;
        }

        internal static bool IsDC(this BypassValveTypes bypassValveType)
        {
            return bypassValveType == BypassValveTypes.DC;
        }
    }
}
