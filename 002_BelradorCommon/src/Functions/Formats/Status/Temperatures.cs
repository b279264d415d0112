namespace Belrador.Common.Functions.Formats.Status
{
    public static class Temperatures
    {
        /// <summary>
        /// "message actual (setpoint) °C" with whole degrees, e.g. "Cooling Trap 1 32 (30) °C".
        /// </summary>
        public static string Format(string message, double actual, double setpoint)
        {
            return StatusLine.Format(message, actual, setpoint, "N0", "°C");
        }
    }
}
