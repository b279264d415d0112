namespace Belrador.Common.Functions.Formats
{
    /// <summary>
    /// The status line layout shared by the format functions: "message actual (setpoint) unit".
    /// </summary>
    internal static class StatusLine
    {
        internal static string Format(string message, double actual, double setpoint, string numberFormat, string unit)
        {
            return $"{message} {actual.ToString(numberFormat)} ({setpoint.ToString(numberFormat)}) {unit}";
        }
    }
}
