/*
 * Maps TrapValvePositions to display text. Unknown, M1M2 and Off show their member names, M2M3
 * shows "M2GC", and anything else shows "Error".
 */
namespace BelraRa.Infrastructure.Enums
{
    public static class TrapValvePositionsExtension
    {
        public static string GetDisplayName(this TrapValvePositions trapValvePosition)
        {
            switch (trapValvePosition)
            {
                case TrapValvePositions.Unknown:
                    return "Unknown";
                case TrapValvePositions.M1M2:
                    return "M1M2";
                case TrapValvePositions.Off:
                    return "Off";
                case TrapValvePositions.M2M3:
                    return "M2GC";
            }
            return "Error";
        }
    }
}
