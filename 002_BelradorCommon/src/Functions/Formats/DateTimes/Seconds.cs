using System;

namespace Belrador.Common.Functions.Formats.DateTimes
{
    public static class Seconds
    {
        /// <summary>
        /// "message actual (setpoint) sec" with whole seconds, e.g. "Flushing Loop 4 (6) sec".
        /// </summary>
        public static string Format(string message, double actual, double setpoint)
        {
            return StatusLine.Format(message, actual, setpoint, "N0", "sec");
        }

        public static string Format(string message, TimeSpan actual, TimeSpan setpoint)
        {
            return Format(message, actual.TotalSeconds, setpoint.TotalSeconds);
        }
    }
}
