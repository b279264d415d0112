using Belrador.IMS.Enums;

namespace BelraRa.Utilities.Constants
{
    /// <summary>
    /// Rotary valve positions the valve steps ask for by name.
    /// </summary>
    public static class Rotary
    {
        /// <summary>
        /// The stream select valve position the valve calibration steps ask for.
        /// </summary>
        public const EightPortValvePositions Unknown = EightPortValvePositions.Unknown;
    }
}
