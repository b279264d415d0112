/*
 * Converts between InletPositionTypes and the positions 1 to 4 in integer and string form. Empty
 * stands for no position: it maps to 0 as an integer and to an empty string as text, and
 * FromString maps both null and empty back to Empty.
 */
namespace BelraRa.Infrastructure.Enums
{
    public static class InletPositionTypesConverter
    {
        public static InletPositionTypes FromString(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return InletPositionTypes.Empty;
            }

            // Matching is exact, so " 1", "01" or "one" all give Empty rather than One.
            switch (value)
            {
                case "1":
                    return InletPositionTypes.One;
                case "2":
                    return InletPositionTypes.Two;
                case "3":
                    return InletPositionTypes.Three;
                case "4":
                    return InletPositionTypes.Four;
                default:
                    return InletPositionTypes.Empty;
            }
        }

        public static int ToInt32(InletPositionTypes inletPositionType)
        {
            switch (inletPositionType)
            {
                case InletPositionTypes.One: return 1;
                case InletPositionTypes.Two: return 2;
                case InletPositionTypes.Three: return 3;
                case InletPositionTypes.Four: return 4;
                default: return 0;
            }
        }

        public static string ToString(InletPositionTypes inletPositionType)
        {
            // Reuses ToInt32 so the text and integer forms stay in step: Three gives 3 and then
            // "3", while Empty and unknown values give 0 and therefore an empty string.
            var result = ToInt32(inletPositionType);
            if (result == 0)
            {
                return string.Empty;
            }
            return result.ToString();
        }
    }
}
