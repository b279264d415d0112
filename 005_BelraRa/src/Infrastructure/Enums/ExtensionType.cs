/*
 * Turns an ExtensionTypes value into its short text code. CheckIsValidExtensionType first screens
 * out NONE, which yields an empty string, and the switch then takes the MIL or CTS string from its
 * own private helper.
 */
using System;

namespace BelraRa.Infrastructure.Enums
{
    public static class ExtensionType
    {
        public static string GetStringFromExtensionType(ExtensionTypes extensionType)
        {
            var result = "";

            var check = CheckIsValidExtensionType(extensionType);
            if (check)
            {
                switch (extensionType)
                {
                    case ExtensionTypes.MIL:
                        result = GetMilString();
                        break;
                    case ExtensionTypes.CTS:
                        result = GetCTSString();
                        break;
                    // A value that passes validation but is neither MIL nor CTS, such as an
                    // undefined integer cast to the enum, ends here and throws instead of
                    // returning text.
                    default:
                        throw new Exception("Invalid extension Type, validation failed");
                }
            }

            return result;
        }

        private static string GetCTSString()
        {
            return "CTS";
        }

        private static bool CheckIsValidExtensionType(ExtensionTypes extensionType)
        {
            var result = true;

            if (extensionType.Equals(null) || extensionType.Equals(ExtensionTypes.NONE))
                result = false;

            return result;
        }

        private static string GetMilString()
        {
            return "MIL";
        }
    }
}
