using System;
using Belrador.IMS.Enums;

namespace Belrador.IMS.RotaryValvePositions
{
    /// <summary>
    /// One stop of a rotary valve and the encoder voltage it is found at.
    /// </summary>
    public interface IRotaryValvePosition
    {
        EightPortValvePositions Position { get; }

        /// <summary>
        /// The position as shown to the user ("1" to "8", "1.5" to "8.5").
        /// </summary>
        String PositionAsString { get; }

        /// <summary>
        /// Encoder voltage at the middle of the position; NaN for a position that has none.
        /// </summary>
        Double Voltage { get; }

        Boolean GetIsAtPosition(Double voltage);
    }
}
