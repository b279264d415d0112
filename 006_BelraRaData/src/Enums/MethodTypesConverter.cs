/*
 * Translates method types between the enum, upper-cased text codes and numeric run-type ids. The
 * four codes CTS, CTSC2, MIL and CTSC117 map to ids 1 to 4, which equal their enum values, and
 * FromInt32 reverses both ToInt32 overloads. Anything else, including the enum's other members and
 * its alias spellings, falls back to NONE, 0 or "NONE".
 */
using System;

namespace BelraRa.Data.Enums
{
    public static class MethodTypesConverter
    {
        #region METHODS

        public static MethodTypes FromString(string value)
        {
            // Checked first so ToUpper is never called on null.
            if (string.IsNullOrWhiteSpace(value))
            {
                return MethodTypes.NONE;
            }
            // Matching ignores case: "ctsc2" gives CTSC2, while an alias spelling such as
            // "cts_m2on" upper-cases to CTS_M2ON, matches no case and gives NONE.
            switch (value.ToUpper())
            {
                case "MIL":
                    return MethodTypes.MIL;

                case "CTS":
                    return MethodTypes.CTS;

                case "CTSC2":
                    return MethodTypes.CTSC2;

                case "CTSC117":
                    return MethodTypes.CTSC117;
            }
            return MethodTypes.NONE;
        }

        /// <summary>
        /// This overload maps MIL to 3, as the string overload maps
        /// "MIL" to 3.
        /// </summary>
        public static int ToInt32(MethodTypes methodType)
        {
            // The ids equal the enum's own values, so MIL is 3; NONE, MIL3 and DotMIL give 0.
            switch (methodType)
            {
                case MethodTypes.CTS:
                    return 1;

                case MethodTypes.CTSC2:
                    return 2;

                case MethodTypes.MIL:
                    return 3;

                case MethodTypes.CTSC117:
                    return 4;
            }
            return 0;
        }

        /// <summary>
        /// The extension of the method files of the type; a type without method files gives "NONE".
        /// </summary>
        public static string GetExtensionsString(this MethodTypes methodType)
        {
            switch (methodType)
            {
                case MethodTypes.CTS:
                    return "CTS";

                case MethodTypes.CTSC2:
                    return "CTSC2";

                case MethodTypes.CTSC117:
                    return "CTSC117";

                case MethodTypes.MIL:
                    return "MIL";
            }
            return "NONE";
        }

        /// <summary>
        /// Returns the same ids as the enum overload, as a long; for example "mil" gives 3, and
        /// FromInt32(3) turns it back into MIL.
        /// </summary>
        public static long ToInt32(string runType)
        {
            if (string.IsNullOrWhiteSpace(runType)) return 0;

            switch (runType.ToUpper())
            {
                case "CTS":
                    return 1;

                case "CTSC2":
                    return 2;

                case "MIL":
                    return 3;

                case "CTSC117":
                    return 4;
            }
            return 0;
        }

        public static MethodTypes FromInt32(long runTypeId)
        {
            switch (runTypeId)
            {
                case 1:
                    return MethodTypes.CTS;

                case 2:
                    return MethodTypes.CTSC2;

                case 3:
                    return MethodTypes.MIL;

                case 4:
                    return MethodTypes.CTSC117;
            }
            // Ids outside 1 to 4, including 0 and negative ids, give NONE.
            return MethodTypes.NONE;
        }
        #endregion METHODS
    }
}
