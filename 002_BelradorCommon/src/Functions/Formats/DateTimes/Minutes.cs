using System;

namespace Belrador.Common.Functions.Formats.DateTimes
{
    public static class Minutes
    {
        /// <summary>
        /// "message actual (setpoint) min" with two decimals, e.g. "System Bake Out 1.50 (10.00)
        /// min".
        /// </summary>
        public static string Format(string message, double actual, double setpoint)
        {
            return StatusLine.Format(message, actual, setpoint, "N2", "min");
        }

        public static string Format(string message, TimeSpan actual, TimeSpan setpoint)
        {
            return Format(message, actual.TotalMinutes, setpoint.TotalMinutes);
        }
    }
}
