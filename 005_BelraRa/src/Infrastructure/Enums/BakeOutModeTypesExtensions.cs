/*
 * Gives each BakeOutModeTypes member a spaced UI label, so Mode2 becomes "Mode 2".
 */
namespace BelraRa.Infrastructure.Enums
{
    internal static class BakeOutModeTypesExtensions
    {
        internal static string GetDisplayName(this BakeOutModeTypes bakeOutModeType)
        {
            switch (bakeOutModeType)
            {
                case BakeOutModeTypes.Mode1:
                    return "Mode 1";
                case BakeOutModeTypes.Mode2:
                    return "Mode 2";
                case BakeOutModeTypes.Mode3:
                    return "Mode 3";
                // Values outside the three modes display as "Error" instead of throwing.
                default:
                    return "Error";
            } 
        }
    }
}
