/*
 * Sets high and low shutoff temperatures for the rotary valve, sample and transfer line zones; all
 * three use the same 150 to -20 range.
 */
namespace Belrador.Instruments.AutoSamplers.Rotary.Constants
{
    public static class HeaterConstantsTower
    {
        public const double ROTARYVALVE_SHUTOFF_TEMPERATURE_HIGH = 150.00;
        /// <summary>
        /// Equals HeaterConstantsCommon.SHUTOFF_LOW_TEMPERATURE, as do the other two low limits.
        /// </summary>
        public const double ROTARYVALVE_SHUTOFF_TEMPERATURE_LOW = -20.00;
        public const double SAMPLE_SHUTOFF_TEMPERATURE_HIGH = 150.00;
        public const double SAMPLE_SHUTOFF_TEMPERATURE_LOW = -20.00;
        public const double TRANSFERLINE_SHUTOFF_TEMPERATURE_HIGH = 150.00;
        public const double TRANSFERLINE_SHUTOFF_TEMPERATURE_LOW = -20.00;
    }
}
