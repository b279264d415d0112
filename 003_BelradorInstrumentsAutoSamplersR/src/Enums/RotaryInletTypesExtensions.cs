namespace Belrador.Instruments.AutoSamplers.Rotary.Enums
{
    /// <summary>
    /// Questions asked of a <see cref="RotaryInletTypes"/> value.
    /// </summary>
    public static class RotaryInletTypesExtensions
    {
        public static bool Is7016D(this RotaryInletTypes inletType)
        {
            return inletType == RotaryInletTypes.E7016D;
        }

        public static bool Is7016CA2(this RotaryInletTypes inletType)
        {
            return inletType == RotaryInletTypes.E7016CA2;
        }

        public static bool Is7032(this RotaryInletTypes inletType)
        {
            return inletType == RotaryInletTypes.E7032;
        }

        public static bool Is7032D(this RotaryInletTypes inletType)
        {
            return inletType == RotaryInletTypes.E7032D;
        }

        /// <summary>
        /// A tower is one of the 16-position samplers (7016CA-2 or 7016D) or a bare tower board.
        /// </summary>
        public static bool IsTower(this RotaryInletTypes inletType)
        {
            return inletType == RotaryInletTypes.E7016CA2
                   || inletType == RotaryInletTypes.E7016D
                   || inletType == RotaryInletTypes.UniCard;
        }

        /// <summary>
        /// The instrument name the override settings are keyed by: E7016, 7016D, 7032, 7032D, 16-position for a bare tower board
        /// and an empty name when no sampler is assigned.
        /// </summary>
        public static string GetInstrumentName(this RotaryInletTypes inletType)
        {
            switch (inletType)
            {
                case RotaryInletTypes.E7016CA2: return "E7016";
                case RotaryInletTypes.E7016D: return "7016D";
                case RotaryInletTypes.E7032: return "7032";
                case RotaryInletTypes.E7032D: return "7032D";
                case RotaryInletTypes.UniCard: return "16-position";
                default: return string.Empty;
            }
        }

    }
}
