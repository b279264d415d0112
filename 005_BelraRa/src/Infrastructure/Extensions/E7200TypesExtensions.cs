using BelraRa.Infrastructure.Enums;

namespace BelraRa.Infrastructure.Extensions
{
    /// <summary>
    /// Reports which optional hardware each model variant supports.
    /// </summary>
    public static class E7200TypesExtensions
    {
        /// <summary>
        /// Whether another Agilent 7032, 7032B or 7032C component can be integrated with
        /// the instrument as a second injection valve.
        /// </summary>
        /// <param name="type">The type.</param>
        public static bool CanUse7032(this E7200Types type)
        {
            // Every branch returns false, so this check never enables the second valve, whatever
            // the variant.
            switch (type)
            {
                case E7200Types.Is7200Cts:
                    return false;

                case E7200Types.Is7200CtsC2:
                    return false;

                case E7200Types.Is7200CtsC117:
                    return false;

                default:
                    return false;
            }
        }

        /// <summary>
        /// Whether another Belrador 7032D component can be integrated with
        /// the instrument as a second injection valve.
        /// </summary>
        /// <param name="type">The type.</param>
        public static bool CanUse7032D(this E7200Types type)
        {
            switch (type)
            {
                case E7200Types.Is7200Cts:
                    return true;

                case E7200Types.Is7200CtsC2:
                    return true;

                case E7200Types.Is7200CtsC117:
                    return true;

                // The error value and any unlisted value support none of the optional hardware.
                default:
                    return false;
            }
        }

        /// <summary>
        /// Determines whether [has cryo trap3] [the specified type].
        /// </summary>
        /// <param name="type">The type.</param>
        public static bool HasCryoTrap3(this E7200Types type)
        {
            // Only the C2 and C117 variants have the third cryo trap.
            switch (type)
            {
                case E7200Types.Is7200Cts:
                    return false;

                case E7200Types.Is7200CtsC2:
                    return true;

                case E7200Types.Is7200CtsC117:
                    return true;

                default:
                    return false;
            }
        }

        /// <summary>
        /// Returns whether the E7200 type is a 7200 CTS.
        /// </summary>
        /// <param name="type">The type.</param>
        public static bool Is7200Cts(this E7200Types type)
        {
            return type == E7200Types.Is7200Cts;
        }

        /// <summary>
        /// Returns whether the E7200 type is a 7200 CTS C117.
        /// </summary>
        /// <param name="type">The type.</param>
        public static bool Is7200CtsC117(this E7200Types type)
        {
            return type == E7200Types.Is7200CtsC117;
        }

        /// <summary>
        /// Returns whether the E7200 type is a 7200 CTS C2.
        /// </summary>
        /// <param name="type">The type.</param>
        public static bool Is7200CtsC2(this E7200Types type)
        {
            return type == E7200Types.Is7200CtsC2;
        }

        /// <summary>
        /// Returns if this is a C2 or C117 instrument
        /// </summary>
        /// <param name="type">The type.</param>
        public static bool Is7200CtsC2orC117(this E7200Types type)
        {
            // This is true for the two variants that have the third cryo trap.
            return type == E7200Types.Is7200CtsC2 || type == E7200Types.Is7200CtsC117;
        }

        /// <summary>
        /// Returns if the e7200Type is a valid value.
        /// </summary>
        /// <param name="e7200Type">The type.</param>
        private static bool CheckIsValid7200Type(E7200Types e7200Type)
        {
            // Every value except the error value counts as valid.
            return !(e7200Type == E7200Types.Error);
        }
    }
}
