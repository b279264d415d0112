/*
 * Shared heater constants: an off byte value, off and idle setpoints, and a low shutoff
 * temperature.
 */
namespace Belrador.Instruments.AutoSamplers.Rotary.Constants
{
    public static class HeaterConstantsCommon
    {
        public const byte HEATER_MAX_OFF = 0x00;
        /// <summary>
        /// The off setpoint sits far below the -20 low shutoff temperature.
        /// </summary>
        public const double HEATER_SETPOINT_OFF = -220.0;
        public const double HEATER_SETPOINT_IDLE = 0.00;
        public const double SHUTOFF_LOW_TEMPERATURE = -20;
    }
}
