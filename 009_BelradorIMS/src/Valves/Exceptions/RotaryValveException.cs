using System;

namespace Belrador.IMS.Valves.Exceptions
{
    /// <summary>
    /// A rotary valve did not reach its position within the allowed number of attempts.
    /// </summary>
    public class RotaryValveException : Exception
    {
        public RotaryValveException(String message) : base(message)
        {
        }
    }
}
