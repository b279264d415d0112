/*
 * Maps each BackplaneTypes member to the text shown in the UI, turning the version-named members
 * into dotted version strings, so v252 becomes "2.5.2".
 */
namespace BelraRa.Infrastructure.Enums
{
    internal static class BackplaneTypesExtensions
    {
        internal static string GetDisplayName(this BackplaneTypes backplaneType)
        {
            switch (backplaneType)
            {
                case BackplaneTypes.Unknown:
                    return "Unknown";
                case BackplaneTypes.v231:
                    return "2.3.1";
                case BackplaneTypes.v232:
                    return "2.3.2";
                case BackplaneTypes.v251:
                    return "2.5.1";
                case BackplaneTypes.v252:
                    return "2.5.2";
                case BackplaneTypes.v253:
                    return "2.5.3";
                // Any value not listed, such as an integer cast to the enum, shows as "Error"
                // instead of throwing.
                default:
                    return "Error";
            }
        }
    }
}
