using System;
using Belrador.IMS.Enums;

namespace Belrador.IMS.Valves.EightPortValve
{
    public static class EightPortValvePositionsConverter
    {
        /// <summary>
        /// The position as shown to the user: ports 1 to 8 as "1" to "8", the half positions 9 to
        /// 16 as "1.5" to "8.5", anything else by its name.
        /// </summary>
        public static String ConvertToString(EightPortValvePositions position)
        {
            Int32 number = (Int32)position;

            if (number >= 1 && number <= 8)
                return number.ToString();

            if (number >= 9 && number <= 16)
                return (number - 8) + ".5";

            return number == 0 ? nameof(EightPortValvePositions.Unknown) : nameof(EightPortValvePositions.Ignore);
        }
    }
}
